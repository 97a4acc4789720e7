// The game's interface texts: id -> actor and its text in each of the six languages
// (English first; an empty text falls back to English)
public static partial class Localization_dictionary {
    public static void create_localized_text() {
        localizedText.Clear();
        add("cid", "grab", "Grab");
        add("cid", "lookat", "Look at");
        add("cid", "talkto", "Talk to");
        add("cid", "use", "Use");
        add("cid", "with", "with");
        add("cid", "exam", "Examine");
        add("cid", "cant_grab", "I can't pick that up.");
        add("cid", "cant_look", "Nothing special.");
        add("cid", "cant_talk", "It won't answer.");
        add("cid", "generic_no0", "No.");
        add("cid", "generic_no1", "That won't work.");
        add("cid", "generic_no2", "I don't think so.");
        add("cid", "generic_no3", "Nope.");
    }

    static void add(string _actor, string _id, string _english) {
        localizedText[_id] = new LocalizedString(_actor, new string[] { _english, "", "", "", "", "" });
    }
}
