/// <summary>
/// Counts how often each kind of game event has been raised and lets any code poll for it by type.
/// xSend adds one to the counter for a type, and xCatch reads that counter, sets it back to zero
/// and answers whether it was above zero. The counters are shared static fields, so whichever
/// caller catches a type first consumes every pending send of it, and a later catch of the same
/// type answers false until it is sent again. Counters are cleared only by xCatch, so a send that
/// nobody catches stays pending.
/// </summary>
public static class Events
{
    public enum EventsTypes
    {
        /// <summary>
        /// Being the zero value makes default(EventsTypes) mean noEvent, which xCatch always
        /// answers false to and xSend ignores.
        /// </summary>
        noEvent, // Keep this at 0
        enemyLaunched,
        enemyChargeLaunched,
        enemyCombined,
        enemyCleared,
        enemyUncleared,
        enemyOverloaded,
        enemyHitPlayer,

        tenCreated,

        playerCharged,
        playerDashed,
        playerChargeDashed,
        playerMelee,
        playerChargeMelee,
    };

    // These are the events that are used, and the number is the number of that event this frame
    static int enemyLaunched = 0;
    static int enemyChargeLaunched = 0;
    static int enemyCombined = 0;
    static int enemyCleared = 0;
    static int enemyUncleared = 0;
    static int enemyOverloaded = 0;
    static int enemyHitPlayer = 0;


    static int tenCreated = 0;


    static int playerCharged = 0;
    static int playerDashed = 0;
    static int playerChargeDashed = 0;
    static int playerMelee = 0;
    static int playerChargeMelee = 0;


    // This is the main function called to find out if an event occurred (This Clears the event occur after found)
    public static bool xCatch(EventsTypes toCatch)
    {
        // Starts at zero so any value without a matching case below ends up answering false.
        int returnVar = 0;

        // Each case copies its counter before zeroing it, so the caller learns about every send
        // made since the previous catch of that type.
        switch(toCatch)
        {
            case EventsTypes.enemyLaunched:
                returnVar = enemyLaunched;
                enemyLaunched = 0;
                break;

            case EventsTypes.enemyChargeLaunched:
                returnVar = enemyChargeLaunched;
                enemyChargeLaunched = 0;
                break;

            case EventsTypes.enemyCombined:
                returnVar = enemyCombined;
                enemyCombined = 0;
                break;

            case EventsTypes.enemyCleared:
                returnVar = enemyCleared;
                enemyCleared = 0;
                break;

            case EventsTypes.enemyUncleared:
                returnVar = enemyUncleared;
                enemyUncleared = 0;
                break;

            case EventsTypes.enemyOverloaded:
                returnVar = enemyOverloaded;
                enemyOverloaded = 0;
                break;


            case EventsTypes.enemyHitPlayer:
                returnVar = enemyHitPlayer;
                enemyHitPlayer = 0;
                break;


            case EventsTypes.tenCreated:
                returnVar = tenCreated;
                tenCreated = 0;
                break;


            case EventsTypes.playerCharged:
                returnVar = playerCharged;
                playerCharged = 0;
                break;

            case EventsTypes.playerDashed:
                returnVar = playerDashed;
                playerDashed = 0;
                break;

            case EventsTypes.playerChargeDashed:
                returnVar = playerChargeDashed;
                playerChargeDashed = 0;
                break;

            case EventsTypes.playerMelee:
                returnVar = playerMelee;
                playerMelee = 0;
                break;

            case EventsTypes.playerChargeMelee:
                returnVar = playerChargeMelee;
                playerChargeMelee = 0;
                break;


            // noEvent has no counter of its own and returns at once.
            case EventsTypes.noEvent:
                return false;

            // Values without a case here, such as an integer cast to EventsTypes that names no
            // member, leave returnVar at zero.
            default:
                break;

        }

        // Example: three xSend(playerDashed) calls leave the counter at 3, so this catch returns
        // true and resets it to 0, and a second catch straight after returns false.
        return returnVar > 0;
    }

    // This is the main function used to set off an event
    public static void xSend(EventsTypes toSend)
    {
        // Each case here must match a field and a case in xCatch; a new type added only to the
        // enum falls into default in both methods and is never reported.
        switch (toSend)
        {
            case EventsTypes.enemyLaunched:
                ++enemyLaunched;
                break;

            case EventsTypes.enemyChargeLaunched:
                ++enemyChargeLaunched;
                break;

            case EventsTypes.enemyCombined:
                ++enemyCombined;
                break;

            case EventsTypes.enemyCleared:
                ++enemyCleared;
                break;

            case EventsTypes.enemyUncleared:
                ++enemyUncleared;
                break;

            case EventsTypes.enemyOverloaded:
                ++enemyOverloaded;
                break;


            case EventsTypes.enemyHitPlayer:
                ++enemyHitPlayer;
                break;


            case EventsTypes.tenCreated:
                ++tenCreated;
                break;


            case EventsTypes.playerCharged:
                ++playerCharged;
                break;

            case EventsTypes.playerDashed:
                ++playerDashed;
                break;

            case EventsTypes.playerChargeDashed:
                ++playerChargeDashed;
                break;

            case EventsTypes.playerMelee:
                ++playerMelee;
                break;

            case EventsTypes.playerChargeMelee:
                ++playerChargeMelee;
                break;


            // noEvent and unmatched values change no counter.
            default:
                break;
        }
    }
}
