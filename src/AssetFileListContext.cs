/*
 * Serializable list of asset entries, each pairing an asset name with a version number and a URI
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AssetFileListContext
{
    public List<AssetFileInfo> datatable = new List<AssetFileInfo>();
    [System.Serializable]
    public class AssetFileInfo
    {
        public uint version;
        public string assetname;
        public string uri;
    }
}
