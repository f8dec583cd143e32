/* Stand-in for the iOS iCloud key-value plugin: the iCloudKV_* functions that IOS_CloudSaveSystem
 * declares with DllImport("__Internal"), over an in-memory key-value store. Not the plugin's code:
 * written from its callers. Built as lib__Internal.so beside the assemblies. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct Entry {
    char *key;
    char *text;
    int number;
    float real;
    struct Entry *next;
} Entry;

static Entry *store = NULL;

static Entry *find(const char *key, int create)
{
    for (Entry *e = store; e != NULL; e = e->next) {
        if (strcmp(e->key, key) == 0) {
            return e;
        }
    }
    if (!create) {
        return NULL;
    }
    Entry *e = calloc(1, sizeof(Entry));
    e->key = strdup(key);
    e->next = store;
    store = e;
    return e;
}

void iCloudKV_Synchronize(void)
{
    int count = 0;
    for (Entry *e = store; e != NULL; e = e->next) {
        count++;
    }
    printf("[iCloud] synchronized %d keys\n", count);
    fflush(stdout);
}

void iCloudKV_SetInt(const char *key, int value) { find(key, 1)->number = value; }

void iCloudKV_SetFloat(const char *key, float value) { find(key, 1)->real = value; }

void iCloudKV_SetString(const char *key, const char *value)
{
    Entry *e = find(key, 1);
    free(e->text);
    e->text = strdup(value != NULL ? value : "");
}

int iCloudKV_GetInt(const char *key)
{
    Entry *e = find(key, 0);
    return e != NULL ? e->number : 0;
}

float iCloudKV_GetFloat(const char *key)
{
    Entry *e = find(key, 0);
    return e != NULL ? e->real : 0.0f;
}

/* The store keeps the string; the caller copies it. */
const char *iCloudKV_GetString(const char *key)
{
    Entry *e = find(key, 0);
    return e != NULL ? e->text : NULL;
}

void iCloudKV_Reset(void)
{
    while (store != NULL) {
        Entry *next = store->next;
        free(store->key);
        free(store->text);
        free(store);
        store = next;
    }
}

int iCloudKV_Available(void) { return 1; }
