/*
 * Serves localized strings from the LangTxt table, which is loaded once when the singleton is
 * first used. GetMessage returns the Name column for an id, or an empty string if the id is
 * missing.
 */
using UnityEngine;
using GameData;

public class Lang
{
    private ConfigSerCsv<ConfigSerDataLangTxt> _langConfigs;
    private static Lang _instance;

    public Lang()
    {
        _langConfigs = new ConfigSerCsv<ConfigSerDataLangTxt>("LangTxt", true);
    }

    public static Lang Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Lang();
            }
            return _instance;
        }
    }

    public string GetMessage(int id)
    {
        if (_langConfigs.ContainsKey(id))
        {
            return _langConfigs[id].Name;
        }

        return string.Empty;
    }

}
