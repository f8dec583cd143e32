/*
 * Builds three pools of foothold objects once, stacks rows of them upward along y from table data,
 * recycles a row to the top when it reaches a dead zone, and answers queries about the character's
 * surroundings. Control arrives through HandleGameEvent, which routes to Init (creation and
 * layout), ReuseFoothold (recycling), CheckReviveFoothold, CheckInRangedItem and CheckAutoJump.
 * Rows are numbered by currentCreateItemNumber, and each new row's y is offset from lastItem, so
 * rows must be placed in increasing order. Results go into the static fields InRangedItem,
 * realCreateItemCount and reviveFootholdItem, and each query then sends its own completion event.
 */
using System.Collections.Generic;
using UnityEngine;


public class FootholdController : GameEventHandler {
	/// <summary>
	/// Parent under which NGUITools.AddChild creates every pooled foothold, so all local positions
	/// below are relative to it.
	/// </summary>
	public GameObject createItemParent;
	/// <summary>
	/// Row 0 copies this transform's localPosition; every later row is stacked from there.
	/// </summary>
	public Transform firstItemPosition;

	/// <summary>
	/// Shared result of CheckInRangedItem: footholds above the grounded row whose landing y falls
	/// inside the characterMaxDistance window. It is cleared after every layout pass and rebuilt on
	/// each check.
	/// </summary>
	public static List<GameObject> InRangedItem = new List<GameObject> ();
	/// <summary>
	/// Running count of placed foothold objects. SetFoothold adds the size of each row's object
	/// list and ReuseFoothold subtracts one per dead-zone event. It is static and Init does not
	/// reset it.
	/// </summary>
	public static int realCreateItemCount = 0;

	/// <summary>
	/// Guards CreateItems so the pools are instantiated once per component, even though Init runs
	/// on every Init or GameOver state change.
	/// </summary>
	bool isCreateItem = false;
	/// <summary>
	/// Number the next placed row will get. Layout resets it to 0 and each placed row increments
	/// it, so it is always one past the highest row placed. CheckReviveFoothold also uses it as its
	/// search limit.
	/// </summary>
	int currentCreateItemNumber = 0;
	/// <summary>
	/// Most recently placed main-pool foothold. Every row above 0 computes its y from this object,
	/// so row 0 must set it before any other row is placed.
	/// </summary>
	GameObject lastItem = null;
	/// <summary>
	/// Set by CheckReviveFoothold to the chosen foothold, or left null when no row above the
	/// grounded one has a normal foothold.
	/// </summary>
	public static Item_Foothold reviveFootholdItem = null;

	/// <summary>
	/// Main pool with one object per row. Each object gets a unique index from 1 to
	/// FOOTHOLD_CREATE_COUNT, and ReuseFoothold finds the object by that index.
	/// </summary>
	List<GameObject> footholdItems = new List<GameObject> ();
	/// <summary>
	/// Extra footholds that can share a row with a main one. A free extra is inactive, parked at x
	/// 2000, and has isSecondItem_Active false. The third pool below follows the same rule with
	/// isThirdItem_Active.
	/// </summary>
	List<GameObject> prefareItems_2nd = new List<GameObject> ();
	List<GameObject> prefareItems_3rd = new List<GameObject> ();

	/// <summary>
	/// Tracks progress through a foothold group. GetInnerFootHoldNumber reads it, and
	/// GetFirstFootholdNode updates nexInnerFootgoldNumber through a ref parameter, so the call
	/// order between the two matters.
	/// </summary>
	[SerializeField] NextCreateFoothold_GorupInfo footholdGroupInfo = new NextCreateFoothold_GorupInfo();
	/// <summary>
	/// Height of the range window above the character's landing y. It is read from the table, and
	/// 300 is passed as the default.
	/// </summary>
	int characterMaxDistance = 0;
	/// <summary>
	/// Number of rows a jetpack jump skips. It is read from the table, and 10 is passed as the
	/// default.
	/// </summary>
	int jetPackCount = 0;
	int feverIndex = 0;

	void Awake () {

		// Registers the event types this handler should receive; HandleGameEvent switches on the
		// same enum.
		RegisterGameEvent (GameEventType.IntoDeadZone_Foothold);
		RegisterGameEvent (GameEventType.ChangeState);
		RegisterGameEvent (GameEventType.OnGroundedCharacter);
		RegisterGameEvent (GameEventType.Reset_Character);
		RegisterGameEvent (GameEventType.Auto_Jump);
		RegisterGameEvent (GameEventType.Enable_JetPack);
		RegisterGameEvent (GameEventType.CheckNextItem);
		RegisterGameEvent (GameEventType.Fever_Start);

		// GetConstraints writes the named table constraint into the field by ref; the last
		// argument is the default passed in.
		MonoSingleton<TableManager>.Instance.GetConstraints ("jetpack_pass_count", ref jetPackCount, 10);

		MonoSingleton<TableManager>.Instance.GetConstraints ("character_max_distance", ref characterMaxDistance, 300);
	}

	public override void OnDestroy ()
	{
		// Unregisters before the base teardown, so this handler is removed from event dispatch as
		// it is destroyed.
		UnregisterGameEvent ();
		base.OnDestroy ();

	}

	public override void HandleGameEvent (GameEvent ge)
	{
		// Each case reads its payload with ReadBool, ReadInt and ReadEnum in the order the sender
		// wrote it, so adding or reordering fields must change both sides together.
		switch (ge.event_type)
		{
		case GameEventType.ChangeState:
			{
				var info = ge.ReadClass () as GameStateInfo;
				// Both a fresh Init and GameOver rebuild the layout, so the next run starts again
				// from row 0 with all extras free.
				if (info.currentState == GameState.Init || info.currentState == GameState.GameOver)
				{
					Init();
				}
				break;
			}
		case GameEventType.DeathScene_Start:
			{
				Init();
				break;
			}
		case GameEventType.IntoDeadZone_Foothold:
			{
				// Payload order is: second-pool flag, third-pool flag, then the foothold's unique
				// index, matching ReuseFoothold's parameter order.
				bool _isModifiedType = ge.ReadBool ();
				bool _isValueType = ge.ReadBool ();
				int _itemUniqueIndex = ge.ReadInt ();
				ReuseFoothold (_isModifiedType, _isValueType, _itemUniqueIndex);
				break;
			}
		case GameEventType.Reset_Character:
			{
				// Passing 0 treats row 0 as the grounded row, so only footholds numbered 1 and up
				// can enter the range list.
				CheckInRangedItem (0);
				break;
			}
		case GameEventType.OnGroundedCharacter:
			{
				// The row number the character landed on. The revive point is computed first, then
				// the range list, and each call sends its own completion event.
				int _number = ge.ReadInt ();
				CheckReviveFoothold (_number);
				CheckInRangedItem (_number);
				break;
			}
		case GameEventType.Auto_Jump:
			{
				// When the flag is false the payload is still read but no jump is made.
				bool isEnableItem = ge.ReadBool ();
				int _jumpPassCount = ge.ReadInt ();
				Item_Character.JumpType type = ge.ReadEnum<Item_Character.JumpType> ();
				if (isEnableItem) {
					CheckAutoJump (_jumpPassCount, type);
				}
				break;
			}
		case GameEventType.Enable_JetPack:
			{
				NJUtil.SendGameEvent (GameEventType.PlaySound, null, "SFX_29");
				// A jetpack reuses the auto-jump path, skipping the table-configured jetPackCount
				// rows.
				CheckAutoJump (jetPackCount, Item_Character.JumpType.Jetpack);
				break;
			}
		case GameEventType.CheckNextItem:
			{
				// -1 makes CheckInRangedItem work out the grounded row from the footholds' own
				// grounded flags.
				CheckInRangedItem (-1);
				break;
			}
		case GameEventType.Fever_Start:
			{
				break;
			}
		case GameEventType.Fever_End:
			{
				break;
			}
		default:
			break;
		}
	}

	void Init()
	{
		// Creation has to come first so the pools exist before layout fills them; after the first
		// call CreateItems returns at once.
		CreateItems ();
		Init_FootHoldCollocate ();
	}

	void CreateItems()
	{
		if (isCreateItem == true) {
			return;
		}
		// Unique indices continue across all three pools. With a create count of 20, main
		// footholds get 1 to 20, second-pool ones 21 to 40 and third-pool ones 41 to 60, so an
		// index alone identifies one object.
		int uniqueIndex = 1;
			
		for (int i = 0; i < CommonInfo.FOOTHOLD_CREATE_COUNT; i++) 
		{
			footholdItems.Add(NGUITools.AddChild (createItemParent, MonoSingleton<AssetBundleManager>.Instance.Load_Prefab (PrefabName.Item_Foothold)));
			footholdItems [footholdItems.Count - 1].GetComponent<Item_Foothold> ().mStateInfo.itemUniqueIndex = uniqueIndex++;
		}

		for (int i = 0; i < CommonInfo.FOOTHOLD_CREATE_COUNT; i++) 
		{
			prefareItems_2nd.Add(NGUITools.AddChild (createItemParent, MonoSingleton<AssetBundleManager>.Instance.Load_Prefab (PrefabName.Item_Foothold)));
			prefareItems_2nd [prefareItems_2nd.Count - 1].GetComponent<Item_Foothold> ().mStateInfo.isSecondItem = true;
			prefareItems_2nd [prefareItems_2nd.Count - 1].GetComponent<Item_Foothold> ().mStateInfo.itemUniqueIndex = uniqueIndex++;
			// Extras start parked at x 2000 and inactive, the same free state that
			// Init_FootHoldCollocate and ReuseFoothold restore.
			prefareItems_2nd [prefareItems_2nd.Count - 1].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_2nd [prefareItems_2nd.Count - 1].gameObject.SetActive (false);
			prefareItems_2nd [prefareItems_2nd.Count - 1].transform.name = string.Format ("Second_{0}", i);
		}
			
		for (int i = 0; i < CommonInfo.FOOTHOLD_CREATE_COUNT; i++) 
		{
			prefareItems_3rd.Add(NGUITools.AddChild (createItemParent, MonoSingleton<AssetBundleManager>.Instance.Load_Prefab (PrefabName.Item_Foothold)));
			prefareItems_3rd [prefareItems_3rd.Count - 1].GetComponent<Item_Foothold> ().mStateInfo.isThirdItem = true;
			prefareItems_3rd [prefareItems_3rd.Count - 1].GetComponent<Item_Foothold> ().mStateInfo.itemUniqueIndex = uniqueIndex++;
			prefareItems_3rd [prefareItems_3rd.Count - 1].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_3rd [prefareItems_3rd.Count - 1].gameObject.SetActive (false);
			prefareItems_3rd [prefareItems_3rd.Count - 1].transform.name = string.Format ("Third_{0}", i);
			}

		// Set only after all three pools are filled.
		isCreateItem = true;

	}

	void Init_FootHoldCollocate () 
	{
		// Restarts numbering and clears lastItem; row 0 sets lastItem again before any row needs
		// it.
		currentCreateItemNumber = 0;
		lastItem = null;
		footholdGroupInfo.Init ();

		// Returns every extra to the free state, so the claims made during the earlier layout are
		// dropped.
		for (int i = 0; i < prefareItems_2nd.Count; i++) 
		{
			prefareItems_2nd [i].GetComponent<Item_Foothold> ().mStateInfo.isSecondItem_Active = false;
			prefareItems_2nd [i].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_2nd [i].gameObject.SetActive (false);
			prefareItems_2nd [i].transform.name = string.Format ("Second_{0}", i);
		}

		for (int i = 0; i < prefareItems_3rd.Count; i++) 
		{
			prefareItems_3rd [i].GetComponent<Item_Foothold> ().mStateInfo.isThirdItem_Active = false;
			prefareItems_3rd [i].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_3rd [i].gameObject.SetActive (false);
			prefareItems_3rd [i].transform.name = string.Format ("Third_{0}", i);
			}

		// One list reused for every row. Index 0 is always the main foothold, followed by an
		// optional second and then an optional third extra; SetFoothold relies on that order.
		List<GameObject> gameObjects = new List<GameObject>();

		for (int i = 0; i < footholdItems.Count; i++) 
		{
			gameObjects.Clear ();
			gameObjects.Add (footholdItems [i]);

			TableContext_Data.FootHold_Node _firstFootholdTableInfo = null;
			TableContext_Data.SecondFootHold_Node _secondFootholdTableInfo = null;
			TableContext_Data.ThirdFootHold_Node _thirdFootholdTableInfo = null;

			int innerFootholdNumber = 0;

			// Row 0 has no table data and is placed at firstItemPosition by SetFoothold. Only
			// later rows look up their section info.
			if (currentCreateItemNumber > 0) 
			{
				//구간정보
				TableContext_Data.SetFootHold_Node _tableInfo = MonoSingleton<TableManager>.Instance.GetSetFootholdNodes (currentCreateItemNumber);

				bool _enableSecondFoothold = false;
				// Percent roll. With next_fh2_percent 30, a roll from 0 to 100 of 30 or less
				// enables the second foothold, about a 30 percent chance; 0 skips the roll
				// entirely.
				if (_tableInfo.next_fh2_percent > 0 && Random.Range(0f, 100f) <= _tableInfo.next_fh2_percent) {
					_enableSecondFoothold = true;
				}

				bool _enableThirdFoothold = false;
				if (_tableInfo.next_fh3_percent > 0 && Random.Range(0f, 100f) <= _tableInfo.next_fh3_percent) {
					_enableThirdFoothold = true;
				}

				// Inner number first, then the first node. GetFirstFootholdNode advances
				// nexInnerFootgoldNumber by ref, which shapes the next row's inner number.
				innerFootholdNumber = footholdGroupInfo.GetInnerFootHoldNumber (_tableInfo.foothold_gidx);
				_firstFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetFirstFootholdNode (_tableInfo.foothold_gidx, innerFootholdNumber, ref footholdGroupInfo.nexInnerFootgoldNumber);

				// Spawn positions already taken in this row; the third foothold is asked to avoid
				// all of them.
				List<TableContext_Data.SpawnPosition> cantgo_spawn_positionList = new List<TableContext_Data.SpawnPosition> ();
				cantgo_spawn_positionList.Add (_firstFootholdTableInfo.spawn_pos);

				if (_enableSecondFoothold) 
				{
					_secondFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetSecondFootholdNode (_tableInfo.foothold_gidx, _firstFootholdTableInfo.spawn_pos);
					if (_secondFootholdTableInfo != null) 
					{
						// Claims the first free second-pool object. If all are in use, nothing is
						// added, and SetFoothold sees fewer objects than nodes and falls back to
						// its shorter paths.
						for (int k = 0; k < prefareItems_2nd.Count; k++) 
						{
							Item_Foothold _item = prefareItems_2nd [k].GetComponent<Item_Foothold> ();
							if (_item.mStateInfo.isSecondItem_Active == false) 
							{
								_item.mStateInfo.isSecondItem_Active = true;
								gameObjects.Add (prefareItems_2nd [k]);
								break;
							}
						}

						// Recorded only when a second node was actually found, so the third-node
						// lookup avoids only positions really in use.
						cantgo_spawn_positionList.Add (_secondFootholdTableInfo.spawn_pos);
					}
				}

				if (_enableThirdFoothold) 
				{
					_thirdFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetThirdFootholdNode (_tableInfo.foothold_gidx, cantgo_spawn_positionList);
					if (_thirdFootholdTableInfo != null) 
					{
						for (int k = 0; k < prefareItems_3rd.Count; k++) 
						{
							Item_Foothold _item = prefareItems_3rd [k].GetComponent<Item_Foothold> ();
							if (_item.mStateInfo.isThirdItem_Active == false) 
							{
								_item.mStateInfo.isThirdItem_Active = true;
								gameObjects.Add (prefareItems_3rd [k]);
								break;
							}
						}
					}
				}
			}
			SetFoothold (currentCreateItemNumber, innerFootholdNumber, gameObjects, _firstFootholdTableInfo, _secondFootholdTableInfo, _thirdFootholdTableInfo);
			// Advances after placement, so SetFoothold sees this row's own number.
			currentCreateItemNumber++;
		}

		// Any range list from before the layout no longer matches the positions, so it is emptied
		// and listeners are told layout is done.
		InRangedItem.Clear ();
		NJUtil.SendGameEvent (GameEventType.Set_FootHold_InitComplete);
	}

	void Combo_FootHoldCreate()
	{
		// Same layout pass as Init_FootHoldCollocate, except that every row above 0 tries both
		// extras. All nodes are marked to respawn coins, and the extras copy the first node's
		// fh_property. Freed extras are renamed Prefare_ here.
		currentCreateItemNumber = 0;
		lastItem = null;
		footholdGroupInfo.Init ();

		for (int i = 0; i < prefareItems_2nd.Count; i++) 
		{
			prefareItems_2nd [i].GetComponent<Item_Foothold> ().mStateInfo.isSecondItem_Active = false;
			prefareItems_2nd [i].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_2nd [i].gameObject.SetActive (false);
			prefareItems_2nd [i].transform.name = string.Format ("Prefare_{0}", i);
		}

		for (int i = 0; i < prefareItems_3rd.Count; i++) 
		{
			prefareItems_3rd [i].GetComponent<Item_Foothold> ().mStateInfo.isThirdItem_Active = false;
			prefareItems_3rd [i].transform.localPosition = new Vector3 (2000, 0, 0);
			prefareItems_3rd [i].gameObject.SetActive (false);
			prefareItems_3rd [i].transform.name = string.Format ("Prefare_{0}", i);
		}

		List<GameObject> gameObjects = new List<GameObject>();

		for (int i = 0; i < footholdItems.Count; i++) 
		{
			gameObjects.Clear ();
			gameObjects.Add (footholdItems [i]);

			TableContext_Data.FootHold_Node _firstFootholdTableInfo = null;
			TableContext_Data.SecondFootHold_Node _secondFootholdTableInfo = null;
			TableContext_Data.ThirdFootHold_Node _thirdFootholdTableInfo = null;

			int innerFootholdNumber = 0;

			if (currentCreateItemNumber > 0) 
			{
				//구간정보
				TableContext_Data.SetFootHold_Node _tableInfo = MonoSingleton<TableManager>.Instance.GetSetFootholdNodes (currentCreateItemNumber);

				bool _enableSecondFoothold = true;
				bool _enableThirdFoothold = true;

				innerFootholdNumber = footholdGroupInfo.GetInnerFootHoldNumber (_tableInfo.foothold_gidx);
				_firstFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetFirstFootholdNode (_tableInfo.foothold_gidx, innerFootholdNumber, ref footholdGroupInfo.nexInnerFootgoldNumber);
				// Changes the node object returned by the table manager in place before it is
				// handed to SetFoothold.
				_firstFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;

				List<TableContext_Data.SpawnPosition> cantgo_spawn_positionList = new List<TableContext_Data.SpawnPosition> ();
				cantgo_spawn_positionList.Add (_firstFootholdTableInfo.spawn_pos);

				if (_enableSecondFoothold) 
				{
					_secondFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetSecondFootholdNode (_tableInfo.foothold_gidx, _firstFootholdTableInfo.spawn_pos);

					if (_secondFootholdTableInfo != null) 
					{
						_secondFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;
						// The extras take the first foothold's property, so the whole row behaves
						// alike.
						_secondFootholdTableInfo.fh_property = _firstFootholdTableInfo.fh_property;
						for (int k = 0; k < prefareItems_2nd.Count; k++) 
						{
							Item_Foothold _item = prefareItems_2nd [k].GetComponent<Item_Foothold> ();
							if (_item.mStateInfo.isSecondItem_Active == false) 
							{
								_item.mStateInfo.isSecondItem_Active = true;
								gameObjects.Add (prefareItems_2nd [k]);
								break;
							}
						}

						cantgo_spawn_positionList.Add (_secondFootholdTableInfo.spawn_pos);
					}
				}

				if (_enableThirdFoothold) 
				{
					_thirdFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetThirdFootholdNode (_tableInfo.foothold_gidx, cantgo_spawn_positionList);

					if (_thirdFootholdTableInfo != null) 
					{
						_thirdFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;
						_thirdFootholdTableInfo.fh_property = _firstFootholdTableInfo.fh_property;
						for (int k = 0; k < prefareItems_3rd.Count; k++) 
						{
							Item_Foothold _item = prefareItems_3rd [k].GetComponent<Item_Foothold> ();
							if (_item.mStateInfo.isThirdItem_Active == false) 
							{
								_item.mStateInfo.isThirdItem_Active = true;
								gameObjects.Add (prefareItems_3rd [k]);
								break;
							}
						}
					}
				}
			}
			SetFoothold (currentCreateItemNumber, innerFootholdNumber, gameObjects, _firstFootholdTableInfo, _secondFootholdTableInfo, _thirdFootholdTableInfo);
			currentCreateItemNumber++;
		}

		InRangedItem.Clear ();
		NJUtil.SendGameEvent (GameEventType.Set_FootHold_InitComplete);
	}

	/// <summary>
	/// Places one row and hands each object its FootHold_Info. There are four paths: a full
	/// three-object row, a two-object row with one extra node, a single main foothold, and row 0 at
	/// the fixed start position.
	/// </summary>
	void SetFoothold (int _number, int _innerNumber, List<GameObject> objectList, TableContext_Data.FootHold_Node firstData, TableContext_Data.SecondFootHold_Node secondsData = null, TableContext_Data.ThirdFootHold_Node thirdData = null)
	{
		// Counts every object passed in, including those that a shorter path below does not
		// position.
		realCreateItemCount += objectList.Count;
		if (_number > 0) 
		{
			TableContext_Data.SetFootHold_Node _tableInfo = MonoSingleton<TableManager>.Instance.GetSetFootholdNodes (_number);

			// Full path: needs all three objects and both extra nodes.
			if (objectList.Count == 3 && secondsData != null && thirdData != null)
			{
				LineInfo _lineInfo = new LineInfo ();

				// Each object gets its own info with the same row number, and all three share one
				// LineInfo listing spawn positions and move directions in object order.
				FootHold_Info _firstInfo = new FootHold_Info ();
				_firstInfo.number = _number;

				FootHold_Info _secondInfo = new FootHold_Info ();
				_secondInfo.number = _number;
				_secondInfo.isSecondFoothold = true;


				FootHold_Info _thirdInfo = new FootHold_Info ();
				_thirdInfo.number = _number;
				_thirdInfo.isThirdFoothold = true;


				for (int i = 0; i < objectList.Count; i++) 
				{
					Item_Foothold item = objectList [i].GetComponent<Item_Foothold> ();
					if (item != null) 
					{
						if (i == 0) 
						{
							_lineInfo.spawnList.Add (firstData.spawn_pos);
							_lineInfo.directionList.Add (firstData.move_dir);

							_firstInfo.mySpwanPosition = firstData.spawn_pos;
							_firstInfo.firstTableInfo = firstData;

							float x = 0;
							float y = 0;

							// Only LEFT and RIGHT map to an x offset; any other spawn position
							// keeps x at 0.
							if (firstData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
								x = CommonInfo.LEFT_POSITION;
							} else if (firstData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
								x = CommonInfo.RIGHT_POSITION;
							}
							// If the distances are ints, Random.Range's integer overload excludes
							// the maximum, so the +1 makes dist_max reachable. For example,
							// dist_min 100 and dist_max 150 place this row 100 to 150 units above
							// the previous row.
							y = lastItem.transform.localPosition.y + Random.Range(firstData.dist_min, firstData.dist_max+1);
							objectList [i].transform.localPosition = new Vector3 (x, y, 0);
							// Only the main foothold advances lastItem; the extras below reuse its
							// y and differ only in x.
							lastItem = objectList [i];

						}
						else if (i == 1) 
						{
							_lineInfo.spawnList.Add (secondsData.spawn_pos);
							_lineInfo.directionList.Add (secondsData.move_dir);
							_secondInfo.mySpwanPosition = secondsData.spawn_pos;
							_secondInfo.secondTableInfo = secondsData;

							float x = 0;

							if (secondsData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
								x = CommonInfo.LEFT_POSITION;
							} else if (secondsData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
								x = CommonInfo.RIGHT_POSITION;
							}

							objectList [i].transform.localPosition = new Vector3 (x, lastItem.transform.localPosition.y, 0);

						}
						else if (i == 2) 
						{
							_lineInfo.spawnList.Add (thirdData.spawn_pos);
							_lineInfo.directionList.Add (thirdData.move_dir);
							_thirdInfo.mySpwanPosition = thirdData.spawn_pos;
							_thirdInfo.thirdTableInfo = thirdData;

							float x = 0;

							if (thirdData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
								x = CommonInfo.LEFT_POSITION;
							} else if (thirdData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
								x = CommonInfo.RIGHT_POSITION;
							}

							objectList [i].transform.localPosition = new Vector3 (x, lastItem.transform.localPosition.y, 0);

						}
					} 
				}
				_firstInfo.lineInfoList = _lineInfo;
				_secondInfo.lineInfoList = _lineInfo;
				_thirdInfo.lineInfoList = _lineInfo;

				// Objects are activated before SetItem is called on them.
				for (int i = 0; i < objectList.Count; i++) 
				{
					objectList [i].SetActive (true);
				}

				objectList [0].GetComponent<Item_Foothold> ().SetItem (_firstInfo);
				objectList [1].GetComponent<Item_Foothold> ().SetItem (_secondInfo);
				objectList [2].GetComponent<Item_Foothold> ().SetItem (_thirdInfo);
			}
			else
			{
				// Two-object path: one main foothold plus whichever extra node exists, with the
				// second node checked first.
				if (objectList.Count == 2) 
				{
					if (secondsData != null || thirdData != null) 
					{
						LineInfo _lineInfo = new LineInfo ();

						FootHold_Info _firstInfo = new FootHold_Info ();
						_firstInfo.number = _number;

						FootHold_Info _secondInfo = new FootHold_Info ();
						_secondInfo.number = _number;
						// The extra's flag follows whichever node was found, so its info marks it
						// as second or third.
						if (secondsData != null) 
						{
							_secondInfo.isSecondFoothold = true;

						}
						else if (thirdData != null) 
						{
							_secondInfo.isThirdFoothold = true;
						}

						for (int i = 0; i < objectList.Count; i++) 
						{
							Item_Foothold item = objectList [i].GetComponent<Item_Foothold> ();
							if (item != null) 
							{
								if (i == 0) 
								{
									_lineInfo.spawnList.Add (firstData.spawn_pos);
									_lineInfo.directionList.Add (firstData.move_dir);

									_firstInfo.mySpwanPosition = firstData.spawn_pos;
									_firstInfo.firstTableInfo = firstData;

									float x = 0;
									float y = 0;

									if (firstData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
										x = CommonInfo.LEFT_POSITION;
									} else if (firstData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
										x = CommonInfo.RIGHT_POSITION;
									}
									y = lastItem.transform.localPosition.y + Random.Range(firstData.dist_min, firstData.dist_max+1);
									objectList [i].transform.localPosition = new Vector3 (x, y, 0);
									lastItem = objectList [i];

								}
								else
								{
									float x = 0;

									if (secondsData != null) 
									{
										_lineInfo.spawnList.Add (secondsData.spawn_pos);
										_lineInfo.directionList.Add (secondsData.move_dir);
										_secondInfo.mySpwanPosition = secondsData.spawn_pos;
										_secondInfo.secondTableInfo = secondsData;
										if (secondsData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
											x = CommonInfo.LEFT_POSITION;
										} else if (secondsData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
											x = CommonInfo.RIGHT_POSITION;
										}
									}
									else if (thirdData != null) 
				{
										_lineInfo.spawnList.Add (thirdData.spawn_pos);
										_lineInfo.directionList.Add (thirdData.move_dir);
										_secondInfo.mySpwanPosition = thirdData.spawn_pos;
										_secondInfo.thirdTableInfo = thirdData;
										if (thirdData.spawn_pos == TableContext_Data.SpawnPosition.LEFT) {
											x = CommonInfo.LEFT_POSITION;
										} else if (thirdData.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) {
											x = CommonInfo.RIGHT_POSITION;
										}

									}

									objectList [i].transform.localPosition = new Vector3 (x, lastItem.transform.localPosition.y, 0);

								}
							} 
						}
						_firstInfo.lineInfoList = _lineInfo;
						_secondInfo.lineInfoList = _lineInfo;

						for (int i = 0; i < objectList.Count; i++) 
						{
							objectList [i].SetActive (true);
						}

						objectList [0].GetComponent<Item_Foothold> ().SetItem (_firstInfo);
						objectList [1].GetComponent<Item_Foothold> ().SetItem (_secondInfo);



						// Returning here keeps the row from also running the single-foothold path
						// below.
						return;

					}
				}

				// Single-foothold path. It ignores firstData and asks the table again, which also
				// advances nexInnerFootgoldNumber by ref a second time for this row.
				TableContext_Data.FootHold_Node _firstNode = MonoSingleton<TableManager>.Instance.GetFirstFootholdNode (_tableInfo.foothold_gidx, _innerNumber, ref footholdGroupInfo.nexInnerFootgoldNumber);
				Item_Foothold firstItem = objectList [0].GetComponent<Item_Foothold> ();
				if (firstItem != null) 
				{
					FootHold_Info _info = new FootHold_Info ();
					_info.number = _number;
					_info.mySpwanPosition = _firstNode.spawn_pos;
					_info.firstTableInfo = _firstNode;
					_info.lineInfoList = new LineInfo ();
					_info.lineInfoList.spawnList.Add (_firstNode.spawn_pos);
					_info.lineInfoList.directionList.Add (_firstNode.move_dir);

					float x = 0;
					float y = 0;

					if (_firstNode.spawn_pos == TableContext_Data.SpawnPosition.LEFT) 
					{
						x = CommonInfo.LEFT_POSITION;
					}
					else if (_firstNode.spawn_pos == TableContext_Data.SpawnPosition.RIGHT) 
					{
						x = CommonInfo.RIGHT_POSITION;
					}
					// Same stacking rule as the other paths: the previous row's y plus a random
					// gap drawn from this node's distance range.
					y = lastItem.transform.localPosition.y + Random.Range(_firstNode.dist_min, _firstNode.dist_max+1);

					objectList [0].transform.localPosition = new Vector3(x, y, 0);
					lastItem = objectList [0];

					// Activated only if inactive, because a reused object arrives inactive while a
					// fresh layout object may already be active.
					if (objectList [0].activeSelf == false) 
					{
						objectList [0].SetActive (true);
					}

					firstItem.SetItem (_info);
				} 

			}
		}
		else 
		{
			// Row 0: no table node, so the info carries only the row number and the position comes
			// from firstItemPosition.
			Item_Foothold item = objectList [0].GetComponent<Item_Foothold> ();
			FootHold_Info _info = new FootHold_Info ();
			_info.number = _number;
			objectList [0].transform.localPosition = firstItemPosition.localPosition;
			lastItem = objectList [0];

			objectList [0].SetActive (true);
			item.SetItem (_info);
		}
	}

	/// <summary>
	/// Runs when a foothold enters the dead zone. A freed extra is just parked. A main foothold is
	/// reused as a new row on top, with fresh random extras, using the current value of
	/// currentCreateItemNumber.
	/// </summary>
	void ReuseFoothold(bool isSecondItem, bool isThirdItem, int itemUniqueIndex)
	{
		bool _isFever = true;
		// Decremented once per event, whichever pool the foothold came from.
		realCreateItemCount--;
		if (isSecondItem || isThirdItem) 
		{
			if (isSecondItem) 
			{
				for (int i = 0; i < prefareItems_2nd.Count; i++) 
				{
					Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
					if (item.mStateInfo.itemUniqueIndex == itemUniqueIndex) 
					{
						// Clearing the active flag lets a later row claim this extra again.
						item.mStateInfo.isSecondItem_Active = false;
						item.gameObject.SetActive (false);
						item.transform.localPosition = new Vector3 (2000, 0, 0);
						break;
					}
				}
			} 
			else 
			{
				for (int i = 0; i < prefareItems_3rd.Count; i++) 
				{
					Item_Foothold item = prefareItems_3rd [i].GetComponent<Item_Foothold> ();
					if (item.mStateInfo.itemUniqueIndex == itemUniqueIndex) 
					{
						item.mStateInfo.isThirdItem_Active = false;
						item.gameObject.SetActive (false);
						item.transform.localPosition = new Vector3 (2000, 0, 0);
						break;
					}
				}
			}
		} 
		else 
		{
			// The main object is found by unique index, so it ends up first in the list as
			// SetFoothold requires.
			List<GameObject> gameObjects = new List<GameObject>();
			for (int i = 0; i < footholdItems.Count; i++) 
			{
				Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
				if (item.mStateInfo.itemUniqueIndex == itemUniqueIndex) 
				{
					gameObjects.Add (footholdItems [i]);
					break;
				}
			}

			TableContext_Data.FootHold_Node _firstFootholdTableInfo = null;
			TableContext_Data.SecondFootHold_Node _secondFootholdTableInfo = null;
			TableContext_Data.ThirdFootHold_Node _thirdFootholdTableInfo = null;

			//구간정보
			TableContext_Data.SetFootHold_Node _tableInfo = MonoSingleton<TableManager>.Instance.GetSetFootholdNodes (currentCreateItemNumber);

			bool _enableSecondFoothold = false;
			if (_tableInfo.next_fh2_percent > 0 && Random.Range(0f, 100f) <= _tableInfo.next_fh2_percent) {
				_enableSecondFoothold = true;
			}

			bool _enableThirdFoothold = false;
			if (_tableInfo.next_fh3_percent > 0 && Random.Range(0f, 100f) <= _tableInfo.next_fh3_percent) {
				_enableThirdFoothold = true;
			}

			// During fever both extras are forced on, and the nodes below are switched to coin
			// respawns, with the extras copying the first node's property.
			if (DataManager.GetData.commonInfo.isFever == true && _isFever == true) 
			{
				_enableSecondFoothold = true;
				_enableThirdFoothold = true;
			}

			int innerFootholdNumber = footholdGroupInfo.GetInnerFootHoldNumber (_tableInfo.foothold_gidx);
			_firstFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetFirstFootholdNode (_tableInfo.foothold_gidx, innerFootholdNumber, ref footholdGroupInfo.nexInnerFootgoldNumber);
			if (DataManager.GetData.commonInfo.isFever == true && _isFever == true) 
			{
				_firstFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;
			}

			List<TableContext_Data.SpawnPosition> cantgo_spawn_positionList = new List<TableContext_Data.SpawnPosition> ();
			cantgo_spawn_positionList.Add (_firstFootholdTableInfo.spawn_pos);

			if (_enableSecondFoothold) 
			{
				_secondFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetSecondFootholdNode (_tableInfo.foothold_gidx, _firstFootholdTableInfo.spawn_pos);
				if (_secondFootholdTableInfo != null && DataManager.GetData.commonInfo.isFever == true && _isFever == true) 
				{
					_secondFootholdTableInfo.fh_property = _firstFootholdTableInfo.fh_property;
					_secondFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;
				}

				if (_secondFootholdTableInfo != null) 
				{
					for (int i = 0; i < prefareItems_2nd.Count; i++) 
					{
						Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
						if (item.mStateInfo.isSecondItem_Active == false) 
						{
							item.mStateInfo.isSecondItem_Active = true;
							gameObjects.Add (prefareItems_2nd [i]);
							break;
						}
					}

					cantgo_spawn_positionList.Add (_secondFootholdTableInfo.spawn_pos);
				}
			}

			if (_enableThirdFoothold) 
			{
				_thirdFootholdTableInfo = MonoSingleton<TableManager>.Instance.GetThirdFootholdNode (_tableInfo.foothold_gidx, cantgo_spawn_positionList);
				if (_thirdFootholdTableInfo != null && DataManager.GetData.commonInfo.isFever == true && _isFever == true) 
				{
					_thirdFootholdTableInfo.fh_property = _firstFootholdTableInfo.fh_property;
					_thirdFootholdTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.COIN;
				}

				if (_thirdFootholdTableInfo != null) 
				{
					for (int i = 0; i < prefareItems_3rd.Count; i++) 
					{
						Item_Foothold item = prefareItems_3rd [i].GetComponent<Item_Foothold> ();
						if (item.mStateInfo.isThirdItem_Active == false) 
						{
							item.mStateInfo.isThirdItem_Active = true;
							gameObjects.Add (prefareItems_3rd [i]);
							break;
						}
					}
				}
			}

			// Parks the whole new row at x 3000, inactive, before SetFoothold gives it a real
			// position and reactivates it.
			for (int i = 0; i < gameObjects.Count; i++) 
			{
				gameObjects [i].transform.localPosition = new Vector3 (3000, 0, 0);
				gameObjects [i].SetActive (false);
			}
			// Post-increment: the row is placed with the current number, and the counter then
			// advances for the next reuse.
			SetFoothold (currentCreateItemNumber++, innerFootholdNumber, gameObjects, _firstFootholdTableInfo, _secondFootholdTableInfo, _thirdFootholdTableInfo);
		}
	}

	/// <summary>
	/// Finds the nearest normal foothold above the grounded row as the revive point. It searches
	/// the main pool and then the second pool, moving up one row number at a time up to the highest
	/// placed row, and leaves it null where none of those rows has one.
	/// </summary>
	void CheckReviveFoothold (int playerGroundedNumber = -1)
	{
		reviveFootholdItem = null;
		if (playerGroundedNumber >= 0) 
		{
			int targetNumber = playerGroundedNumber+1;
			// Searches row by row above the grounded row, up to the highest placed row. With
			// grounded row 5 and currentCreateItemNumber 12, rows 6 to 11 are tried in order, and
			// the main pool is checked before the second pool in each row.
			while (targetNumber < currentCreateItemNumber) 
			{
				for (int i = 0; i < footholdItems.Count; i++) 
				{
					Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
					if (item.GetNumber == targetNumber && item.IsNormalFoothold == true) 
					{
						reviveFootholdItem = item;
						break;
					}
				}

				if (reviveFootholdItem == null) 
				{
					for (int i = 0; i < prefareItems_2nd.Count; i++) 
					{
						Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
						if (item.GetNumber == targetNumber&& item.IsNormalFoothold == true) 
						{
							reviveFootholdItem = item;
							break;
						}
					}
				}

				if (reviveFootholdItem != null) 
				{
					break;
				}

				targetNumber++;
			}
		}

		// Sent even when no foothold was found or the input was negative, so listeners must check
		// reviveFootholdItem for null.
		NJUtil.SendGameEvent (GameEventType.Complete_CheckedReviveFoothold);
	}

	void CheckInRangedItem(int playerGroundedNumber = -1)
	{
		// The whole check, including its completion event, is skipped when the character has no
		// Item_Character.
		Item_Character playerItem = PlayerController.charInstanceObj.GetComponent<Item_Character>();

		if (playerItem != null) 
		{
			float characterMinY = playerItem.GetLandingPosition.y;
			// Window above the landing point. A landing y of 1000 with distance 300 accepts
			// footholds whose landing y lies above 1000 and at most 1300.
			float characterMaxY = playerItem.GetLandingPosition.y + characterMaxDistance;
 
			// Any negative input becomes -1, which starts the search of the pools for a grounded
			// foothold.
			int current_number = playerGroundedNumber > -1 ? playerGroundedNumber : -1;

			// Searches the main, second and third pools in turn and stops at the first foothold
			// whose grounded flag is set; the third-pool search does not check the active flag.
			if (current_number < 0) 
			{
				for (int i = 0; i < footholdItems.Count; i++) 
				{
					Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
					if (item.mStateInfo.isGroundedCharacter) 
					{
						current_number = item.GetNumber;
						break;
					}
				}
			}

			if (current_number < 0) 
			{
				for (int i = 0; i < prefareItems_2nd.Count; i++) 
				{
					Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
					if (item.mStateInfo.isGroundedCharacter) 
					{
						current_number = item.GetNumber;
						break;
					}
				}
			}

			if (current_number < 0) 
			{
				for (int i = 0; i < prefareItems_3rd.Count; i++) 
				{
					Item_Foothold item = prefareItems_3rd [i].GetComponent<Item_Foothold> ();
					if (item.mStateInfo.isGroundedCharacter) 
					{
						current_number = item.GetNumber;
						break;
					}
				}
			}

			InRangedItem.Clear ();

			// Moving footholds are never listed. Extras must also be active, and every candidate
			// must be in a row numbered above the grounded one.
			for (int i = 0; i < footholdItems.Count; i++) 
			{
				Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
				if (item.IsMoveFoothold == false) 
				{
					if (current_number < item.GetNumber) 
					{
						float middle = item.GetLandingPosition.y;
						if (characterMinY < middle && middle <= characterMaxY)
						{
							InRangedItem.Add (footholdItems [i]);
							continue;
						}
					}
				}
			}

			for (int i = 0; i < prefareItems_2nd.Count; i++) 
			{
				Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
				if (item.IsMoveFoothold == false && item.IsActive_SecondItem == true) 
				{
					if (current_number < item.GetNumber) 
					{
						float middle = item.GetLandingPosition.y;
						if (characterMinY < middle && middle <= characterMaxY) 
						{
							InRangedItem.Add (prefareItems_2nd [i]);
							continue;
						}
					}
				}
			}

			for (int i = 0; i < prefareItems_3rd.Count; i++) 
			{
				Item_Foothold item = prefareItems_3rd [i].GetComponent<Item_Foothold> ();
				if (item.IsMoveFoothold == false && item.IsActive_ThirdItem == true) 
				{
					if (current_number < item.GetNumber) 
					{
						float middle = item.GetLandingPosition.y;
						if (characterMinY < middle && middle <= characterMaxY) 
						{
							InRangedItem.Add (prefareItems_3rd [i]);
							continue;
						}
					}
				}
			}

			// Sent once the list is rebuilt, which may leave it empty.
			NJUtil.SendGameEvent (GameEventType.InRangedItemCheck_Complete);
		}
	}

	void CheckAutoJump(int passCount, Item_Character.JumpType _type)
	{
		// 0 stands both for row 0 and for no grounded foothold found, so the extra pools are
		// searched only while it is still 0.
		int current_number = 0;
		for (int i = 0; i < footholdItems.Count; i++) 
		{
			Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
			if (item.mStateInfo.isGroundedCharacter) 
			{
				current_number = item.GetNumber;
				break;
			}
		}

		if (current_number == 0) 
		{
			for (int i = 0; i < prefareItems_2nd.Count; i++) 
			{
				Item_Foothold item = prefareItems_2nd [i].GetComponent<Item_Foothold> ();
				if (item.IsActive_SecondItem == true && item.mStateInfo.isGroundedCharacter) 
				{
					current_number = item.GetNumber;
					break;
				}
			}
		}

		if (current_number == 0) 
		{
			for (int i = 0; i < prefareItems_3rd.Count; i++) 
			{
				Item_Foothold item = prefareItems_3rd [i].GetComponent<Item_Foothold> ();
				if (item.IsActive_ThirdItem == true && item.mStateInfo.isGroundedCharacter) 
				{
					current_number = item.GetNumber;
					break;
				}
			}
		}

		if (current_number == 0 && DataManager.GetData.commonInfo.isFever == false) 
		{
			int usedItemCount = DataManager.GetData.commonInfo.GetUsedBoostItem();
			int myItemCount = 1;

			if (usedItemCount == myItemCount) 
			{
				
			}
		}

		// Tries the target row and up to four rows above it in the main pool. Grounded on row 12
		// with passCount 10, rows 22 to 26 are checked and the first one with an allowed plate is
		// chosen.
		int targetNumber = current_number + passCount;
		Item_Foothold result = null;
		for (int i = 0; i < 5; i++) 
		{
			if (result == null) 
			{
				result = GetTargetItem (footholdItems, targetNumber, true, false, false);
			}
			if (result == null) 
			{
				targetNumber++;
			} 
			else 
			{
				break;
			}
		}

		// With no suitable target there is no jump and no score.
		if (result == null) 
		{
			return;
		}

		// Center is the default, used when the target's spawn position is neither LEFT nor RIGHT.
		TouchPosition touchPosition = TouchPosition.Center;
		float positionWithCenter = 0;
		if (result.GetSpawnPosition == TableContext_Data.SpawnPosition.LEFT) {
			touchPosition = TouchPosition.Left;
			positionWithCenter = CommonInfo.LEFT_POSITION;
		} else if (result.GetSpawnPosition == TableContext_Data.SpawnPosition.RIGHT) {
			touchPosition = TouchPosition.Right;
			positionWithCenter = CommonInfo.RIGHT_POSITION;
		}

		// Every pooled foothold is told about the jump before the character is sent to the target.
		for (int i = 0; i < footholdItems.Count; i++) 
		{
			footholdItems [i].GetComponent<Item_Foothold> ().PlayerJumped ();
		}

		for (int i = 0; i < prefareItems_2nd.Count; i++) 
		{
			prefareItems_2nd [i].GetComponent<Item_Foothold> ().PlayerJumped ();
		}

		for (int i = 0; i < prefareItems_3rd.Count; i++) 
		{
			prefareItems_3rd [i].GetComponent<Item_Foothold> ().PlayerJumped ();
		}

		Item_Character playerItem = PlayerController.charInstanceObj.GetComponent<Item_Character>();
		playerItem.Jump(_type, touchPosition, positionWithCenter, result.GetLandingPosition, result);

		// The score rises by passCount even when the target was found one or more rows further up.
		DataManager.GetData.commonInfo.InGameAddScore (passCount);
	}

	/// <summary>
	/// Returns the first foothold in list order that has the target row number and one of the
	/// listed plate properties, or null.
	/// </summary>
	Item_Foothold GetTargetItem(List<GameObject> list, int targetNumber, bool isFirst, bool isSecond, bool isThird)
	{
		Item_Foothold result = null;
		for (int i = 0; i < list.Count; i++) 
		{
			Item_Foothold item = list [i].GetComponent<Item_Foothold> ();

			if (isFirst == true && item.GetNumber == targetNumber) 
			{
				if (item.GetFootholdProperty == TableContext_Data.Property.plate_trampoline ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_spring ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_normal ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_wood2 ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_wood3 ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_wood4 ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_wood5 ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_wood6 ||
					item.GetFootholdProperty == TableContext_Data.Property.plate_brokenwood)
				{
					result = item;
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// During fever, each main foothold that is also in InRangedItem has its first node switched to
	/// a jetpack respawn and reapplied with SetItem. feverIndex keeps the pool index of the last
	/// one changed.
	/// </summary>
	void FeverFoothold(bool isFever)
	{
		if (isFever == true) 
		{
			for (int i = 0; i < footholdItems.Count; i++) 
			{
				Item_Foothold item = footholdItems [i].GetComponent<Item_Foothold> ();
				FootHold_Info _item = item.GetItem ();
				for (int j = 0; j < InRangedItem.Count; j++) 
				{
					if (item == InRangedItem [j].GetComponent<Item_Foothold> ()) 
					{
						if (DataManager.GetData.commonInfo.isFever == true) 
						{
							_item.firstTableInfo.respawn_item_type = TableContext_Data.RespawnItemType.JETPACK;
							feverIndex = i;

							item.SetItem (_item);
						}
					}
				}
			}
		} 
	}
}
