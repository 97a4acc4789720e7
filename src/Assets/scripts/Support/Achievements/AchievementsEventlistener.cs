/*
 * Turns game event names into achievement unlocks through SocialManager.Instance. EventExecute is
 * the main entry: it records the event name with root.AddVariable unless told not to, then runs
 * each listed checker whose achievement IsAchievement does not yet report. Single-event
 * achievements unlock when the name equals one id; multi-event ones store a numbered flag per
 * matching name through root.AddVariable and unlock once root.IsVariable finds all of their flags,
 * so progress builds across many separate calls in any order. Milestone methods and a few
 * collection checkers are called directly and carry their own guard.
 */
using UnityEngine;

public class AchievementsEventlistener : MonoBehaviour
{
    /// <summary>
    /// Entry point for event names. noAddVariable lets a caller skip storing the raw name while
    /// still running the checks, and action defaults to "none". A call such as
    /// EventExecute("veggym_a_1") stores that name, then offers it to every still-locked checker;
    /// of the checkers, only VietnameseFlashbacks reacts, adding its first flag.
    /// </summary>
    public static void EventExecute(string name, bool noAddVariable = false, string action = "none")
    {
        // The raw name is stored before any checker runs, whether or not any achievement cares
        // about it.
        if (!noAddVariable)
        {
            root.AddVariable(name);
        }

        // Every block below has the same shape: once IsAchievement reports an id as unlocked its
        // checker is skipped, so it stops adding flags and stops requesting the unlock. The
        // checkers read only their own flags, so their order here does not change the outcome.
        if (!SocialManager.Instance.IsAchievement("LoverOfSecrets"))
        {
            LoverOfSecrets(name);
        }

        if (!SocialManager.Instance.IsAchievement("OldHabits"))
        {
            OldHabits(name);
        }

        if (!SocialManager.Instance.IsAchievement("SidFriendsClub"))
        {
            SidFriendsClub(name);
        }

        // Unlike the other checks this one depends on action rather than name; DeathIsFun reads
        // only its seven flags, so a "look" call completes it only when all seven are already
        // stored.
        if (!SocialManager.Instance.IsAchievement("DeathIsFun") && action == "look")
        {
            DeathIsFun();
        }

        if (!SocialManager.Instance.IsAchievement("LullabyForWalrus"))
        {
            LullabyForWalrus(name);
        }

        if (!SocialManager.Instance.IsAchievement("FoundKeyInWallet"))
        {
            FoundKeyInWallet(name);
        }

        if (!SocialManager.Instance.IsAchievement("LittleAboutDan"))
        {
            LittleAboutDan(name);
        }

        if (!SocialManager.Instance.IsAchievement("PickupMaster"))
        {
            PickupMaster(name);
        }

        if (!SocialManager.Instance.IsAchievement("TheKeyOfHell"))
        {
            TheKeyOfHell(name);
        }

        if (!SocialManager.Instance.IsAchievement("Gizmo"))
        {
            Gizmo(name);
        }

        if (!SocialManager.Instance.IsAchievement("VietnameseFlashbacks"))
        {
            VietnameseFlashbacks(name);
        }

        if (!SocialManager.Instance.IsAchievement("Demonologist"))
        {
            Demonologist(name);
        }

        if (!SocialManager.Instance.IsAchievement("KnowYourRights"))
        {
            KnowYourRights(name);
        }

        if (!SocialManager.Instance.IsAchievement("Bureaucrat"))
        {
            Bureaucrat(name);
        }

        if (!SocialManager.Instance.IsAchievement("LanguageBarrier"))
        {
            LanguageBarrier(name);
        }

        if (!SocialManager.Instance.IsAchievement("Rogue"))
        {
            Rogue(name);
        }

        if (!SocialManager.Instance.IsAchievement("WhoIsThere"))
        {
            WhoIsThere(name);
        }

        if (!SocialManager.Instance.IsAchievement("Imagination"))
        {
            Imagination(name);
        }

        if (!SocialManager.Instance.IsAchievement("ElCafeDeLaMuerto"))
        {
            ElCafeDeLaMuerto(name);
        }

        if (!SocialManager.Instance.IsAchievement("MedicMedic"))
        {
            MedicMedic(name);
        }

        if (!SocialManager.Instance.IsAchievement("Strike"))
        {
            Strike(name);
        }

        if (!SocialManager.Instance.IsAchievement("ThankYouForCalling"))
        {
            ThankYouForCalling(name);
        }

        if (!SocialManager.Instance.IsAchievement("Denied"))
        {
            Denied(name);
        }

        if (!SocialManager.Instance.IsAchievement("ThunderstormOfUnderworld"))
        {
            ThunderstormOfUnderworld(name);
        }

        if (!SocialManager.Instance.IsAchievement("Survivor"))
        {
            Survivor(name);
        }

        if (!SocialManager.Instance.IsAchievement("Huller"))
        {
            Huller(name);
        }

        if (!SocialManager.Instance.IsAchievement("Connoisseur"))
        {
            Connoisseur(name);
        }

        if (!SocialManager.Instance.IsAchievement("SkillfulFingers"))
        {
            SkillfulFingers(name);
        }

        if (!SocialManager.Instance.IsAchievement("Cracker"))
        {
            Cracker(name);
        }

        if (!SocialManager.Instance.IsAchievement("Hello"))
        {
            Hello(name);
        }

        if (!SocialManager.Instance.IsAchievement("FamilyBonds"))
        {
            FamilyBonds(name);
        }

        if (!SocialManager.Instance.IsAchievement("TryCatchUp"))
        {
            TryCatchUp(name);
        }
    }

    /// <summary>
    /// Milestone unlock with no input; the guard skips the unlock request on every call after
    /// IsAchievement starts returning true for that id.
    /// </summary>
    public static void EndPrelude()
    {
        if (!SocialManager.Instance.IsAchievement("EndPrelude"))
        {
            SocialManager.Instance.UnlockingAchievement("EndPrelude");
        }
    }

    public static void EndCh1()
    {
        if (!SocialManager.Instance.IsAchievement("EndCh1"))
        {
            SocialManager.Instance.UnlockingAchievement("EndCh1");
        }
    }

    public static void EndInterludeBasement()
    {
        if (!SocialManager.Instance.IsAchievement("EndInterludeBasement"))
        {
            SocialManager.Instance.UnlockingAchievement("EndInterludeBasement");
        }
    }

    public static void EndCh2()
    {
        if (!SocialManager.Instance.IsAchievement("EndCh2"))
        {
            SocialManager.Instance.UnlockingAchievement("EndCh2");
        }
    }

    public static void EndInterludeDoor()
    {
        if (!SocialManager.Instance.IsAchievement("EndInterludeDoor"))
        {
            SocialManager.Instance.UnlockingAchievement("EndInterludeDoor");
        }
    }

    public static void EndCh3()
    {
        if (!SocialManager.Instance.IsAchievement("EndCh3"))
        {
            SocialManager.Instance.UnlockingAchievement("EndCh3");
        }
    }

    /// <summary>
    /// Last of the chapter milestones, same guard pattern as the ones above.
    /// </summary>
    public static void EndGame()
    {
        if (!SocialManager.Instance.IsAchievement("EndGame"))
        {
            SocialManager.Instance.UnlockingAchievement("EndGame");
        }
    }

    /// <summary>
    /// Two-part achievement: each painting examination adds its own flag. E.g. the first painting
    /// name adds LoverOfSecrets01 and the check fails; a later call with the left painting name
    /// adds LoverOfSecrets02, the check passes and the unlock is requested in that same call. The
    /// two can arrive in either order.
    /// </summary>
    private static void LoverOfSecrets(string name)
    {
        if (name == "mayor_house_painting_exam")
        {
            root.AddVariable("LoverOfSecrets01");
        }

        if (name == "mayor_house_left_painting_exam")
        {
            root.AddVariable("LoverOfSecrets02");
        }

        // Evaluated on every call, matching or not, so the call that stores the last flag is the
        // one that unlocks.
        bool achieveIsGet = root.IsVariable("LoverOfSecrets01") && root.IsVariable("LoverOfSecrets02");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("LoverOfSecrets");
        }
    }

    /// <summary>
    /// Needs all four trash can interactions, grab and nograb variants alike, each mapped to one
    /// flag; any subset leaves the achievement locked.
    /// </summary>
    private static void OldHabits(string name)
    {
        if (name == "frontcast_trashcan_grab_3")
        {
            root.AddVariable("OldHabits01");
        }

        if (name == "town_alley_wood_trashcan_grab")
        {
            root.AddVariable("OldHabits02");
        }

        if (name == "trash_can_nograb")
        {
            root.AddVariable("OldHabits03");
        }

        if (name == "town_alley_med_trash_can_nograb")
        {
            root.AddVariable("OldHabits04");
        }

        // The && chain stops at the first missing flag, so nothing is requested until all four
        // exist.
        bool achieveIsGet = root.IsVariable("OldHabits01") && root.IsVariable("OldHabits02") && root.IsVariable("OldHabits03") && root.IsVariable("OldHabits04");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("OldHabits");
        }
    }

    /// <summary>
    /// Ten examination names map to flags 01 to 10; the comparisons, like every string check here,
    /// are exact and case-sensitive.
    /// </summary>
    private static void SidFriendsClub(string name)
    {
        if (name == "outtab_someguy_exam")
        {
            root.AddVariable("SidFriendsClub01");
        }

        if (name == "town_alley_ruffo_exam")
        {
            root.AddVariable("SidFriendsClub02");
        }

        if (name == "town_alley_horses_exam")
        {
            root.AddVariable("SidFriendsClub03");
        }

        if (name == "town_alley_pedro_exam")
        {
            root.AddVariable("SidFriendsClub04");
        }

        if (name == "bernard_exam")
        {
            root.AddVariable("SidFriendsClub05");
        }

        if (name == "gerard_exam")
        {
            root.AddVariable("SidFriendsClub06");
        }

        if (name == "giovanny_exam")
        {
            root.AddVariable("SidFriendsClub07");
        }

        if (name == "mhouse_mrs_johnson_exam_3")
        {
            root.AddVariable("SidFriendsClub08");
        }

        if (name == "Pigeon_exam")
        {
            root.AddVariable("SidFriendsClub09");
        }

        if (name == "Jeffrey_badsock_exam")
        {
            root.AddVariable("SidFriendsClub10");
        }

        // With nine of the ten flags present the chain fails at the missing one and no unlock is
        // requested.
        bool achieveIsGet = root.IsVariable("SidFriendsClub01") && root.IsVariable("SidFriendsClub02") && root.IsVariable("SidFriendsClub03") && root.IsVariable("SidFriendsClub04") && root.IsVariable("SidFriendsClub05") && root.IsVariable("SidFriendsClub06") && root.IsVariable("SidFriendsClub07") && root.IsVariable("SidFriendsClub08") && root.IsVariable("SidFriendsClub09") && root.IsVariable("SidFriendsClub10");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("SidFriendsClub");
        }
    }

    /// <summary>
    /// Unlike the static checkers, this is an instance method and stores the passed name itself as
    /// the flag, so it only progresses when called with names TalkAboutEverything01 through
    /// TalkAboutEverything05. It is not reached from EventExecute, which is why it tests
    /// IsAchievement itself before unlocking.
    /// </summary>
    public void TalkAboutEverything(string name)
    {
        root.AddVariable(name);

        // All five flags are required; any other name passed in only adds an unrelated variable.
        bool achieveIsGet = root.IsVariable("TalkAboutEverything01") && root.IsVariable("TalkAboutEverything02") && root.IsVariable("TalkAboutEverything03") && root.IsVariable("TalkAboutEverything04") && root.IsVariable("TalkAboutEverything05");

        if (achieveIsGet && !SocialManager.Instance.IsAchievement("TalkAboutEverything"))
        {
            SocialManager.Instance.UnlockingAchievement("TalkAboutEverything");
        }
    }

    /// <summary>
    /// Direct milestone unlock, not reached from EventExecute, so it guards itself.
    /// </summary>
    public static void StartMechanism()
    {
        if (!SocialManager.Instance.IsAchievement("StartMechanism"))
        {
            SocialManager.Instance.UnlockingAchievement("StartMechanism");
        }
    }

    /// <summary>
    /// Takes no name and adds no flag; it only tests whether all seven DeathIsFun flags are already
    /// present.
    /// </summary>
    private static void DeathIsFun()
    {
        bool achieveIsGet = root.IsVariable("DeathIsFun01") && root.IsVariable("DeathIsFun02") && root.IsVariable("DeathIsFun03") && root.IsVariable("DeathIsFun04") && root.IsVariable("DeathIsFun05") && root.IsVariable("DeathIsFun06") && root.IsVariable("DeathIsFun07");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("DeathIsFun");
        }
    }

    /// <summary>
    /// Single-event checker: one exact name unlocks directly without storing any flag; the same
    /// pattern repeats in the other one-name checkers below.
    /// </summary>
    private static void LullabyForWalrus(string name)
    {
        if (name == "bigguy_grab_sleep")
        {
            SocialManager.Instance.UnlockingAchievement("LullabyForWalrus");
        }
    }

    private static void FoundKeyInWallet(string name)
    {
        if (name == "mongoose_wallet_desc")
        {
            SocialManager.Instance.UnlockingAchievement("FoundKeyInWallet");
        }
    }

    /// <summary>
    /// Three dialogue names each set one flag; all three must be seen, in any order, before the
    /// unlock.
    /// </summary>
    private static void LittleAboutDan(string name)
    {
        if (name == "diag_foxy_mh_a_7")
        {
            root.AddVariable("LittleAboutDan01");
        }

        if (name == "diag_monggrav_a_10")
        {
            root.AddVariable("LittleAboutDan02");
        }

        if (name == "diag_walrus_tabern_a_6")
        {
            root.AddVariable("LittleAboutDan03");
        }

        bool achieveIsGet = root.IsVariable("LittleAboutDan01") && root.IsVariable("LittleAboutDan02") && root.IsVariable("LittleAboutDan03");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("LittleAboutDan");
        }
    }

    private static void PickupMaster(string name)
    {
        if (name == "diag_foxy_mh_d_1")
        {
            SocialManager.Instance.UnlockingAchievement("PickupMaster");
        }
    }

    /// <summary>
    /// Public, yet it has no IsAchievement check of its own; when reached through EventExecute, the
    /// guard there skips it after unlock.
    /// </summary>
    public static void TheKeyOfHell(string name)
    {
        if (name == "foxy_backpack_grab_3")
        {
            SocialManager.Instance.UnlockingAchievement("TheKeyOfHell");
        }
    }

    /// <summary>
    /// Called directly rather than from EventExecute, hence its own IsAchievement guard.
    /// </summary>
    public static void Freedom()
    {
        if (!SocialManager.Instance.IsAchievement("Freedom"))
        {
            SocialManager.Instance.UnlockingAchievement("Freedom");
        }
    }

    private static void Gizmo(string name)
    {
        if (name == "tdemonsfc_b_14")
        {
            SocialManager.Instance.UnlockingAchievement("Gizmo");
        }
    }

    /// <summary>
    /// Seven dialogue names, including the c branch and its c1, c2 and c3 variants as separate
    /// flags 03 to 06; every one of them must be seen.
    /// </summary>
    private static void VietnameseFlashbacks(string name)
    {
        if (name == "veggym_a_1")
        {
            root.AddVariable("VietnameseFlashbacks01");
        }

        if (name == "veggym_b_1")
        {
            root.AddVariable("VietnameseFlashbacks02");
        }

        if (name == "veggym_c_1")
        {
            root.AddVariable("VietnameseFlashbacks03");
        }

        if (name == "veggym_c1_1")
        {
            root.AddVariable("VietnameseFlashbacks04");
        }

        if (name == "veggym_c2_1")
        {
            root.AddVariable("VietnameseFlashbacks05");
        }

        if (name == "veggym_c3_1")
        {
            root.AddVariable("VietnameseFlashbacks06");
        }

        if (name == "veggym_d_1")
        {
            root.AddVariable("VietnameseFlashbacks07");
        }

        bool achieveIsGet = root.IsVariable("VietnameseFlashbacks01") && root.IsVariable("VietnameseFlashbacks02") && root.IsVariable("VietnameseFlashbacks03") && root.IsVariable("VietnameseFlashbacks04")
            && root.IsVariable("VietnameseFlashbacks05") && root.IsVariable("VietnameseFlashbacks06") && root.IsVariable("VietnameseFlashbacks07");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("VietnameseFlashbacks");
        }
    }

    /// <summary>
    /// Eleven examination names map to flags 01 to 11; matching is by whole string, so
    /// weird_demons_jessy_exam_2 counts and other suffixes of that name do not.
    /// </summary>
    private static void Demonologist(string name)
    {
        if (name == "weird_demons_jeff_exam")
        {
            root.AddVariable("Demonologist01");
        }

        if (name == "weird_demons_jessy_exam_2")
        {
            root.AddVariable("Demonologist02");
        }

        if (name == "weird_demons_steve_exam")
        {
            root.AddVariable("Demonologist03");
        }

        if (name == "werewolf_exam")
        {
            root.AddVariable("Demonologist04");
        }

        if (name == "ugly_fly_exam")
        {
            root.AddVariable("Demonologist05");
        }

        if (name == "giant_veg_monst_exam")
        {
            root.AddVariable("Demonologist06");
        }

        if (name == "sail_demon_exam")
        {
            root.AddVariable("Demonologist07");
        }

        if (name == "classy_demon_exam")
        {
            root.AddVariable("Demonologist08");
        }

        if (name == "smiling_demon_exam")
        {
            root.AddVariable("Demonologist09");
        }

        if (name == "pedro_exam_demon")
        {
            root.AddVariable("Demonologist10");
        }

        if (name == "giant_pig_exam")
        {
            root.AddVariable("Demonologist11");
        }

        bool achieveIsGet = root.IsVariable("Demonologist01") && root.IsVariable("Demonologist02") && root.IsVariable("Demonologist03") && root.IsVariable("Demonologist04")
            && root.IsVariable("Demonologist05") && root.IsVariable("Demonologist06") && root.IsVariable("Demonologist07") && root.IsVariable("Demonologist08")
            && root.IsVariable("Demonologist09") && root.IsVariable("Demonologist10") && root.IsVariable("Demonologist11");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("Demonologist");
        }
    }

    /// <summary>
    /// Six werew dialogue names, from the intro through the d branch, each set one flag; all six
    /// are needed for the unlock.
    /// </summary>
    private static void KnowYourRights(string name)
    {
        if (name == "werew_intro_1")
        {
            root.AddVariable("KnowYourRights01");
        }

        if (name == "werew_a_1")
        {
            root.AddVariable("KnowYourRights02");
        }

        if (name == "werew_a1_1")
        {
            root.AddVariable("KnowYourRights03");
        }

        if (name == "werew_b_1")
        {
            root.AddVariable("KnowYourRights04");
        }

        if (name == "werew_c_1")
        {
            root.AddVariable("KnowYourRights05");
        }

        if (name == "werew_d_1")
        {
            root.AddVariable("KnowYourRights06");
        }

        bool achieveIsGet = root.IsVariable("KnowYourRights01") && root.IsVariable("KnowYourRights02") && root.IsVariable("KnowYourRights03") && root.IsVariable("KnowYourRights04")
            && root.IsVariable("KnowYourRights05") && root.IsVariable("KnowYourRights06");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("KnowYourRights");
        }
    }

    private static void Bureaucrat(string name)
    {
        if (name == "pigleton_exit_1")
        {
            SocialManager.Instance.UnlockingAchievement("Bureaucrat");
        }
    }

    /// <summary>
    /// Eleven names set flags 01 to 11. Both betsy_cr_1 and betsy_cr_3 are required as separate
    /// flags 09 and 10, so seeing only the first line of that branch leaves the achievement locked.
    /// </summary>
    private static void LanguageBarrier(string name)
    {
        if (name == "betsy_a_1")
        {
            root.AddVariable("LanguageBarrier01");
        }

        if (name == "betsy_b_1")
        {
            root.AddVariable("LanguageBarrier02");
        }

        if (name == "betsy_c_1")
        {
            root.AddVariable("LanguageBarrier03");
        }

        if (name == "betsy_d_1")
        {
            root.AddVariable("LanguageBarrier04");
        }

        if (name == "betsy_e_1")
        {
            root.AddVariable("LanguageBarrier05");
        }

        if (name == "betsy_f_1")
        {
            root.AddVariable("LanguageBarrier06");
        }

        if (name == "betsy_ar_1")
        {
            root.AddVariable("LanguageBarrier07");
        }

        if (name == "betsy_br_1")
        {
            root.AddVariable("LanguageBarrier08");
        }

        if (name == "betsy_cr_1")
        {
            root.AddVariable("LanguageBarrier09");
        }

        if (name == "betsy_cr_3")
        {
            root.AddVariable("LanguageBarrier10");
        }

        if (name == "betsy_dr_1")
        {
            root.AddVariable("LanguageBarrier11");
        }

        bool achieveIsGet = root.IsVariable("LanguageBarrier01") && root.IsVariable("LanguageBarrier02") && root.IsVariable("LanguageBarrier03") && root.IsVariable("LanguageBarrier04")
            && root.IsVariable("LanguageBarrier05") && root.IsVariable("LanguageBarrier06") && root.IsVariable("LanguageBarrier07") && root.IsVariable("LanguageBarrier08")
            && root.IsVariable("LanguageBarrier09") && root.IsVariable("LanguageBarrier10") && root.IsVariable("LanguageBarrier11");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("LanguageBarrier");
        }
    }

    /// <summary>
    /// Not routed through EventExecute, so the unlock at the end has its own IsAchievement guard.
    /// Eleven book entries give twelve flags because entry 11 has two names: bio_book_11_1 sets
    /// flag 11 and bio_book_11_2 sets flag 12. E.g. after books 1 to 10 and bio_book_11_1 the check
    /// still fails, and only the call with bio_book_11_2 completes it.
    /// </summary>
    public static void HonoraryBiologist(string name)
    {
        if (name == "bio_book_1")
        {
            root.AddVariable("HonoraryBiologist01");
        }

        if (name == "bio_book_2")
        {
            root.AddVariable("HonoraryBiologist02");
        }

        if (name == "bio_book_3")
        {
            root.AddVariable("HonoraryBiologist03");
        }

        if (name == "bio_book_4")
        {
            root.AddVariable("HonoraryBiologist04");
        }

        if (name == "bio_book_5")
        {
            root.AddVariable("HonoraryBiologist05");
        }

        if (name == "bio_book_6")
        {
            root.AddVariable("HonoraryBiologist06");
        }

        if (name == "bio_book_7")
        {
            root.AddVariable("HonoraryBiologist07");
        }

        if (name == "bio_book_8")
        {
            root.AddVariable("HonoraryBiologist08");
        }

        if (name == "bio_book_9")
        {
            root.AddVariable("HonoraryBiologist09");
        }

        if (name == "bio_book_10")
        {
            root.AddVariable("HonoraryBiologist10");
        }

        if (name == "bio_book_11_1")
        {
            root.AddVariable("HonoraryBiologist11");
        }

        if (name == "bio_book_11_2")
        {
            root.AddVariable("HonoraryBiologist12");
        }


        // Twelve flags, not eleven, because of the split eleventh entry above.
        bool achieveIsGet = root.IsVariable("HonoraryBiologist01") && root.IsVariable("HonoraryBiologist02") && root.IsVariable("HonoraryBiologist03") && root.IsVariable("HonoraryBiologist04")
            && root.IsVariable("HonoraryBiologist05") && root.IsVariable("HonoraryBiologist06") && root.IsVariable("HonoraryBiologist07") && root.IsVariable("HonoraryBiologist08")
            && root.IsVariable("HonoraryBiologist09") && root.IsVariable("HonoraryBiologist10") && root.IsVariable("HonoraryBiologist11") && root.IsVariable("HonoraryBiologist12");

        // The IsAchievement test after achieveIsGet keeps later calls from requesting the unlock
        // again once all twelve flags are stored.
        if (achieveIsGet && !SocialManager.Instance.IsAchievement("HonoraryBiologist"))
        {
            SocialManager.Instance.UnlockingAchievement("HonoraryBiologist");
        }
    }

    private static void Rogue(string name)
    {
        if (name == "gamblers_sugar_9")
        {
            SocialManager.Instance.UnlockingAchievement("Rogue");
        }
    }

    /// <summary>
    /// Uses the root variable "Weak" as its own once-only marker instead of IsAchievement: the
    /// first call finds it absent and requests the unlock, then the variable is added, so every
    /// later call skips the request.
    /// </summary>
    public static void Weak()
    {
        if (!root.IsVariable("Weak"))
        {
            SocialManager.Instance.UnlockingAchievement("Weak");
        }

        root.AddVariable("Weak");
    }

    private static void WhoIsThere(string name)
    {
        if (name == "giovact2_c1e_11")
        {
            SocialManager.Instance.UnlockingAchievement("WhoIsThere");
        }
    }

    private static void Imagination(string name)
    {
        if (name == "bob_b1_11")
        {
            SocialManager.Instance.UnlockingAchievement("Imagination");
        }
    }

    private static void ElCafeDeLaMuerto(string name)
    {
        if (name == "giovact2_cafecomplete_6")
        {
            SocialManager.Instance.UnlockingAchievement("ElCafeDeLaMuerto");
        }
    }

    /// <summary>
    /// Two names from different places, walrus_alt_item_cafe_2 and foxy_pot_ready_9, set flags 01
    /// and 02; both are needed.
    /// </summary>
    private static void MedicMedic(string name)
    {
        if (name == "walrus_alt_item_cafe_2")
        {
            root.AddVariable("MedicMedic01");
        }

        if (name == "foxy_pot_ready_9")
        {
            root.AddVariable("MedicMedic02");
        }

        bool achieveIsGet = root.IsVariable("MedicMedic01") && root.IsVariable("MedicMedic02");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("MedicMedic");
        }
    }

    private static void Strike(string name)
    {
        if (name == "pig_end_strike_5")
        {
            SocialManager.Instance.UnlockingAchievement("Strike");
        }
    }

    private static void ThankYouForCalling(string name)
    {
        if (name == "dh_door_2c1_correct_4")
        {
            SocialManager.Instance.UnlockingAchievement("ThankYouForCalling");
        }
    }

    /// <summary>
    /// Three wrong-password names, q_1 to q_3, each set one flag; all three must have been seen.
    /// </summary>
    private static void Denied(string name)
    {
        if (name == "dh_door_wrongpass_q_1_1")
        {
            root.AddVariable("Denied01");
        }

        if (name == "dh_door_wrongpass_q_2_1")
        {
            root.AddVariable("Denied02");
        }

        if (name == "dh_door_wrongpass_q_3_1")
        {
            root.AddVariable("Denied03");
        }

        // One or two of these flags are not enough; the unlock waits for the third.
        bool achieveIsGet = root.IsVariable("Denied01") && root.IsVariable("Denied02") && root.IsVariable("Denied03");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("Denied");
        }
    }

    private static void ThunderstormOfUnderworld(string name)
    {
        if (name == "darkalb_fsttime_24")
        {
            SocialManager.Instance.UnlockingAchievement("ThunderstormOfUnderworld");
        }
    }

    private static void Survivor(string name)
    {
        if (name == "surv_mag_desc")
        {
            SocialManager.Instance.UnlockingAchievement("Survivor");
        }
    }

    private static void Huller(string name)
    {
        if (name == "gspider_diam_9")
        {
            SocialManager.Instance.UnlockingAchievement("Huller");
        }
    }

    /// <summary>
    /// Six names, mostly notalk variants plus diam_vodka_grab_2, set flags 01 to 06; all six are
    /// required.
    /// </summary>
    private static void Connoisseur(string name)
    {
        if (name == "grag_tequila_notalk")
        {
            root.AddVariable("Connoisseur01");
        }

        if (name == "penguin_rum_notalk")
        {
            root.AddVariable("Connoisseur02");
        }

        if (name == "diam_vodka_grab_2")
        {
            root.AddVariable("Connoisseur03");
        }

        if (name == "evil_goo_notalk")
        {
            root.AddVariable("Connoisseur04");
        }

        if (name == "bad_juju_notalk")
        {
            root.AddVariable("Connoisseur05");
        }

        if (name == "cucamonga_notalk")
        {
            root.AddVariable("Connoisseur06");
        }

        bool achieveIsGet = root.IsVariable("Connoisseur01") && root.IsVariable("Connoisseur02") && root.IsVariable("Connoisseur03") && root.IsVariable("Connoisseur04")
            && root.IsVariable("Connoisseur05") && root.IsVariable("Connoisseur06");

        if (achieveIsGet)
        {
            SocialManager.Instance.UnlockingAchievement("Connoisseur");
        }
    }

    private static void SkillfulFingers(string name)
    {
        if (name == "broken_bridge_fadein")
        {
            SocialManager.Instance.UnlockingAchievement("SkillfulFingers");
        }
    }

    private static void Cracker(string name)
    {
        if (name == "cascade_lava_item_remotemod_2")
        {
            SocialManager.Instance.UnlockingAchievement("Cracker");
        }
    }

    /// <summary>
    /// Same collection pattern as HonoraryBiologist but one-to-one: ghost_book_1 to ghost_book_11
    /// set flags 01 to 11. Being public and outside EventExecute, it guards the unlock with
    /// IsAchievement; e.g. calling it with ghost_book_11 after the other ten completes the set in
    /// that call.
    /// </summary>
    public static void Bookworm(string name)
    {
        if (name == "ghost_book_1")
        {
            root.AddVariable("Bookworm01");
        }

        if (name == "ghost_book_2")
        {
            root.AddVariable("Bookworm02");
        }

        if (name == "ghost_book_3")
        {
            root.AddVariable("Bookworm03");
        }

        if (name == "ghost_book_4")
        {
            root.AddVariable("Bookworm04");
        }

        if (name == "ghost_book_5")
        {
            root.AddVariable("Bookworm05");
        }

        if (name == "ghost_book_6")
        {
            root.AddVariable("Bookworm06");
        }

        if (name == "ghost_book_7")
        {
            root.AddVariable("Bookworm07");
        }

        if (name == "ghost_book_8")
        {
            root.AddVariable("Bookworm08");
        }

        if (name == "ghost_book_9")
        {
            root.AddVariable("Bookworm09");
        }

        if (name == "ghost_book_10")
        {
            root.AddVariable("Bookworm10");
        }

        if (name == "ghost_book_11")
        {
            root.AddVariable("Bookworm11");
        }

        bool achieveIsGet = root.IsVariable("Bookworm01") && root.IsVariable("Bookworm02") && root.IsVariable("Bookworm03") && root.IsVariable("Bookworm04")
            && root.IsVariable("Bookworm05") && root.IsVariable("Bookworm06") && root.IsVariable("Bookworm07") && root.IsVariable("Bookworm08")
            && root.IsVariable("Bookworm09") && root.IsVariable("Bookworm10") && root.IsVariable("Bookworm11");

        // Once the set is complete every later call passes achieveIsGet while the flags remain
        // present, so this guard is what keeps the unlock request from repeating.
        if (achieveIsGet && !SocialManager.Instance.IsAchievement("Bookworm"))
        {
            SocialManager.Instance.UnlockingAchievement("Bookworm");
        }
    }

    /// <summary>
    /// Single-event checks from here to the end follow the one-name pattern described for
    /// LullabyForWalrus.
    /// </summary>
    private static void Hello(string name)
    {
        if (name == "ghost_snake_6")
        {
            SocialManager.Instance.UnlockingAchievement("Hello");
        }
    }

    private static void FamilyBonds(string name)
    {
        if (name == "demon_slots_fill_29")
        {
            SocialManager.Instance.UnlockingAchievement("FamilyBonds");
        }
    }

    /// <summary>
    /// Final checker in EventExecute's sequence; one exact name unlocks it.
    /// </summary>
    private static void TryCatchUp(string name)
    {
        if (name == "vigo_c_4")
        {
            SocialManager.Instance.UnlockingAchievement("TryCatchUp");
        }
    }
}
