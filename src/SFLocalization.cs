using UnityEngine;

public enum SFLocalizationSection
{
    None,           //  for debug/placeholder text (e.g. your local dev team, programmers and artists)
    MarketingLabel, //  for arbitrary ingame text and labels (splash screens, debug screens)
    Storefront,     //  for app store materials (title, feature set, descritpion, keywords)
}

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
