/*
 * Names the message ids, 3000 to 3015 in unbroken order, that give the wizard's title, buttons and
 * labels their captions; callers cast a member to uint and pass it to ProfileUtility.GetMsg.
 */
namespace ProfileCreator
{
    /// <summary>
    /// Ids of the wizard's captions in the message file.
    /// </summary>
    enum ARSString : uint
    {
        PROFGEN_TITLE = 3000,
        PROFGEN_BACK = 3001,
        PROFGEN_NEXT = 3002,
        PROFGEN_CANCEL = 3003,
        PROFGEN_FINISH = 3004,
        PROFGEN_WELCOME = 3005,
        PROFGEN_CLICKNEXT = 3006,
        PROFGEN_SELECTAUTODESKAPP = 3007,
        PROFGEN_SELECTAPPTOALL = 3008,
        PROFGEN_EXISTINGPROFILES = 3009,
        PROFGEN_EXISTINGPROFILE = 3010,
        PROFGEN_NEWPROFILE = 3011,
        PROFGEN_PROFILES = 3012,
        PROFGEN_CLICKFINISH = 3013,
        PROFGEN_CREATEDESKTOPSHORTCUT = 3014,
        PROFGEN_SHORTCUTNAME = 3015
    }
}
