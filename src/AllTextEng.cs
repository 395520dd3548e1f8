/*
 * Fills the English UI text by assigning every localized string and string array, all of them
 * static members inherited from AllText, inside one static init. Concatenations are evaluated when
 * init runs, so money and starPoint are set first and each composed string keeps the text those
 * two held at that moment. AllTextVn.init assigns the same members, so whichever init ran last
 * decides which language is on screen. Several arrays run in parallel, such as planetName and
 * description with eleven entries each, so adding or reordering an entry has to be done in both.
 */
using UnityEngine;

public class AllTextEng : AllText
{
    /// <summary>
    /// Has no guard against repeat calls: calling it again builds fresh arrays and reassigns every
    /// member, while any array reference taken earlier keeps pointing at the old array.
    /// </summary>
    public static void init()
    {
        // Assigned before anything that splices it in. For example, the fourth tut1 entry becomes
        // "Collect all Titan stone that you see, Titan stone use to upgrade your weapons".
        money = "Titan stone";
        // Must also precede its use in starPoinUnlock further down.
        starPoint = "Star";
        // b0 to b4 are fixed dialogue sequences of 3, 6, 5, 3 and 2 lines. The Vietnamese init
        // keeps the same counts, so an index valid in one language is valid in the other.
        b0 = new string[] {
                "Look at that!",
                "That's a tiny planet",
                "Let's find a landing place" };
        b1 = new string[] {
                "Wow, what a giant tree!!!",
                "He is so strong, our bullets can not make him injured, we have to find another way",
                "What is he doing?",
                "Is that his hand? Maybe that is his weakness",
                "Woah, he seem got injured, check it out.",
                "Let's knock him out!"
                };
        b2 = new string[] {
                "There're so many creatures are flying on the sky and there's only one of them is standing on the ground",
                "He's flying, we can not shoot",
                "He's following us, let's run away from his sight silently",
                "Look! He stopped,let's  shoot at the jetpack behind him and don't let him know",
                "His jetpack is broken,he can not fly now, let's defeat him"
            };
        b3 = new string[]{
                "There's a giant spider is moving around that planet, let's find out how to defeat him",
                "Let's come closer to bait him",
                "It works, shoot at its claw now !" };
        b4 = new string[]{
            "What a giant monster !,he seems to be the leader of the group",
            "His eyes seems to be his weakness. Let's figure it out"};

        // Five zone letters. The same letters follow planet names in unlockGunInfo, as in zone C
        // of the first planet.
        planetLeve = new string[] { "A", "B", "C", "D", "E" };

        // Five unlock hints against six entries in updateGun, so the two arrays do not line up
        // index for index.
        unlockGunInfo = new string[] { 
             "Finish Soyama C to unlock Shotgun", 
             "Finish Rodrov B to unlock Missile",
             "Finish Fohiri C to unlock Flamegun",
             "Finish Uprone B to unlock Chainsaw",
             "Finish Theshan B to unlock plasma" };



        // Eleven names, the last two placeholders. This count matches the eleven inner arrays
        // assembled into description.
        planetName = new string[] {"Soyama",
        "Rodrov",
        "Fohiri",
        "Glorth",
        "Uprone",
        "Susmao",
        "Theshan",
        "Zunia",
        "Domega",
        "Unknown",
        "Unknown" };


        // Twelve tutorial steps, the same count as tut1 in the Vietnamese init. Only the fourth
        // entry depends on money.
        tut1 = new string[]{ 
            "Use left analog to move",
            "Use right analog to shoot",
            "HP bar is very important and show how strong you are, don't let enemies get close to you if you don't want to run out of HP",
            "Collect all "+money+" that you see, "+money+" use to upgrade your weapons",
             "You can switch to another gun, click on the Gun Icon to change",
             "Select support items to help you on fighting, Try to throw grenade by dragging analog",
            "Use healing item to recover your HP",
            "Spacecraft will pick you up after 1 mins, you must survive to come back or stay there to kill all monster",
            "There're too crownd of them, you can not kill them all, let's use the protected shield",
            " Your weapon is broken, let's get out of here, spacecraft came",
            "When mission is completed, the stars that you collected depends on the quests that you finished",
            " click on Home button to go to main menu"
        };

        // Holds a single line but is still an array, so it is indexed like tut1 and tut2, and only
        // index 0 is valid.
        tut3 = new string[]{
        "Let your adventure begin at Soyama planet, Collect "+money+" to upgrade your weapons, goodluck!"};

        // Twelve steps, three of which splice in money at assignment time. The count matches the
        // Vietnamese tut2.
        tut2 = new string[]{

            "These are the list of planets that you can explore, You have to collect enough Stars to unlock new planets",
            "Each planet has different zones to unlock, Use Arrow button to change the zone",
            "To unlock the new zone, you have to finish all zones before",
            "Each level you will have 4 missions, the Stars you got depend on the missions that you finished",
             money + " use to upgrade your guns, click on Upgrade button",
            "These are guns that you can carry, more gun will be unlocked when you finished your adventure on that planet",
            "Select Upgrade button to upgrade Laser gun",
            "You need to wait for a while until upgrade process completed",
            "If it's too long with you, you can use " + money + " to complete the upgrade process immediately by click on Time button",
            "Try to buy and upgrade item, (you won't lose the time to wait),then back to the main menu",
            "Each zone will have 3 levels and need to be unlock, more higher level, more "+money+" you can earn" ,
            "Not only weapons but also items you can upgrade too, click on Item button"
        };



        // Six upgrade descriptions, one more than unlockGunInfo. The first describes the laser,
        // which has no unlock hint.
        updateGun = new string[]{
            "Upgrade Laser to increase damage, number of bullets and shooting speed",
            "Upgrade Shotgun to increase damage, number of bullets and shooting speed",
            "Upgrade Missile to increase damage, number of bullets and reload speed",
            "Upgrade Flame to increase damage and shooting range",
            "Upgrade Chainsaw to increase damage",
            "Upgrade plasma gun to increase damage and reload speed"
        };
        // Seven intro lines here against six in the Vietnamese init, so code stepping through it
        // has to go by its Length rather than a fixed count.
        demo = new string[] {
            "15th June 3020, There are so many tiny planets in the galaxy.",
            "Human begin to use artificial satellite to discover these planets, so many special resources are discoverd on these tiny planets",
        "We call it Titan Stone, Titan Stone can be used for researching new energy or making new weapon.",
        "Some discovery spaceship are sent ",
        "...but until now no one come back.",
        "Jonas is a member that has joined to this revolution",
        "...let's see what's going on."
        };




        // decription1 to decription11 hold between three and five lines each: four for the third,
        // five for the ninth and three for most others. Each inner array therefore has to be
        // bounded by its own Length.
        decription1 = new string[]{ "The tiny planet has a special ability about electricity charging, which also is the habitat of some kind of species",
        "In addition to the ability to charge, the animals can proliferate on the planet",
        "The planet has a very strong electric field, be careful!"};

        decription2 = new string[]{ "The animals on this planet can fire electric",
        "A large-sized creature has been discovered on this planet, maybe it's a big guy",
        "Human's weapons can not be used on this planet because the electric field is very strong"};

        decription3 = new string[]{ "These Small creatures on this planet can use their energy to shoot against the humans",
        "The flowers has ability puffing fire are growing everywhere on this planet",
        "Discovering a giant tree on this planet, the tree roots on the planet are its",
        money + " appear everywhere on the planet, don't use firepower to attack because they are easily evaporate."};

        decription4 = new string[]{ "An beautiful planet but One-eyed monster are living here",
        "Explosions on the planet were discovered by a creature carrying bombs",
        "Both dangerous creatures did appeard on the planet for years"};

        decription5 = new string[]{ "This empty planet look very dangerous",
        "We found a flying monster flying, maybe that is the chieftain",
            "This planet is dangerous, but there are many "+money};

        decription6 = new string[]{ "This weird planet is deep down in the ground, worth to discover",
        "The rock-shaped creatures are the owner of the planet, let's kill them all",
        "The rock-shaped creatures can move ,be careful with them"};

        decription7 = new string[]{ "The terrain of this planet is so smooth, one more planet is deep down in the ground",
        "Our satellite has found a giant monster on this planet, be careful!",
        "Human's weapon are not allow to be used in this planet because the electric field is too strong"};

        decription8 = new string[]{ "A dangerous planet with complex terrain where the spiders dwell",
        "Deadly poison is found on this planet",
        "A giant spider is moving on this planet, looks really scary"};

        decription9 = new string[]{ "An dry planet looks like a donut cake, we should take a look",
        "The satellite found a lot of flying monsters on the planet",
        "Be careful of that tornado and the big monsters on this planet ",
        "Flying monsters are carrying bomb, maybe they want to kill themselves",
        "A giant octopus equal to the planet, so scary"};

        decription10 = new string[]{ "Unknown",
            "Unknown",
        "Unknown",
        "Unknown"};

        decription11 = new string[]{ "Unknown",
        "Unknown",
        "Unknown",
        "Unknown"};



        // A jagged array of references to the arrays built above, not copies. A later change to an
        // element of decription1 shows through description[0] as well.
        description = new string[][] { decription1,
        decription2,
        decription3,
        decription4,
        decription5,
        decription6,
        decription7,
        decription9,
        decription8,
        decription10,
        decription11

        };




        // Quest labels. KHONGBOSOTSAO and ANHETSAO splice in money, which yields "Not lost 20
        // Titan stone" and "Get all Titan stone".
        SONGSOT = "Waiting spacecraft";
        TIEUDIET = "Kill all monsters";
        KHONGSUDUNG = "Not using CURE";
        TIMHIEUHANHTINH = "Dicover new planet";
        KHONGMATMAU = "Don't get damaged";
        KHONGDICHUYEN = "Not moving";
        KHONGBOSOTSAO = "Not lost 20 "+money+"";
        ANHETSAO = "Get all "+money+"";
        TIEUDIETBOSS = "Kill Boss";
        TREN80 = "HP over 70%";
        DONUSEITEM = "Not using any item";
        DONUSELUUDA = "Not using Grenade";
        DONUSESHIELD = "Not using Shield ";


        // Five item descriptions, the last one splicing in money. The Vietnamese init also has
        // five.
        itemInfo = new string[]{
            "Grenade use to damage on area",
            "Item use to heal when you lost HP",
            "Shield use to ignore the enemy damage",
             "Time Bomb will slow down time in a short time",
            "Magnet will help you collect "+money+""
        };

        // Ends with ": " so a value can follow directly; updateNow + "100" reads "Fast Upgrade:
        // 100".
        updateNow = "Fast Upgrade: ";
        upgradeHp = "Upgrade HP";
        update = "Upgrade";
        // hoanthanh ends with a space and deunlock starts with one, so joining them around a zone
        // name reads naturally: "Complete " + "Soyama C" + " to unlock this zone".
        hoanthanh = "Complete ";
        deunlock = " to unlock this zone";
        // getMore and starPoinUnlock pad with spaces the same way; getMore + "5" + starPoinUnlock
        // gives "Get more 5 Star to unlock this planet", with the star word taken from starPoint.
        getMore = "Get more ";
        starPoinUnlock = " "+starPoint+" to unlock this planet";
        // Shop texts. Only shopInfo1 depends on money.
        shopInfo1 = "X2 "+money+" you earned";
        shopInfo2 = "Reduce 1/2 Upgrade time";
        shopInfo3 = "Remove Ads";
        gift = "Gift";
        receive = "You received ";

        // Message strings. In this group only x2Money_complete embeds money.
        internet = "Connection Error. Check your internet connection and try again.";
        tryagain = "You had skip video, please try again after 5 minute";
        x2Money_complete = "You will get X2 "+money+" in your adventures";
        ads_complete = "All ads have been removed";
        x2Time_comeplete = "You will be reduced 1/2 time to upgrade HP or weapon";
        auto_complete = "You can using Auto Shoot forever";
        bought = "Owned";
        restorePurchase = "Restore Purchase";
        loginGameCenter = "Turn On Game Center in Setting scene to view Leaderboards";
        loginPlayGame = "Turn On Google Play Games in Setting scene to view Leaderboards";
        // Like updateNow, this ends with ": " so a name can follow it.
        updateComplete = "Upgrade completed: ";
        auto_require = "You have to buy Auto Shoot item to continue using this function";

        serviceAsk = "If you had played the game on this account, please restart the game to load last game save";
        // Spells out the currency name instead of concatenating money, so changing money leaves
        // this text unchanged.
        adsAsk = "Watch videos to receive random Titan stone from 2000 to 7000";

    }
}
