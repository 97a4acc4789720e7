/*
 * Holds one shared, static map from string keys to LocalizedString values.
 */
using System.Collections.Generic;

public static partial class Localization_dictionary {
    public static Dictionary<string, LocalizedString> localizedText =
    new Dictionary<string, LocalizedString>();
}
