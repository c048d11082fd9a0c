/*
 * Returns the given string unchanged from both overloads and ignores the section or description
 * argument.
 */
using UnityEngine;


public class SFLocalization 
{
    public static string Localize(string stringToLocalize, SFLocalizationSection localizationSection)
    {
        return stringToLocalize;
    }

    public static string Localize(string stringToLocalize, string description)
    {
        return stringToLocalize;
    }
}
