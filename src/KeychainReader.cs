/*
 * Keychain save, get and delete calls that do nothing; get returns null for every key.
 */
using UnityEngine;

public class KeychainReader
{
    public static void keychainSave(string key, string value)
    {

    }

    public static string keychainGet(string key)
    {
        return null;
    }

    public static void keychainDelete(string key)
    {

    }
}
