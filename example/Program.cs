/*
 * Runs a scripted session against the scene that Scene.Load builds and prints what appears after
 * each input. Step runs one input, then reads the shared Scene.Dialog and Scene.UI objects and
 * prints the dialog line, the house or shop window, or that nothing is open. Mission prints one
 * mission's count, timer and state after its action, and Show prints an offered mission with its
 * rewards. Later steps depend on state left by earlier ones, such as the cars packed into garage
 * slots 0 and 1, so the order of the steps matters.
 */
using System;
using OSM;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads the scene, gives the player's input through the game's own entry points and
/// prints what the screen shows after each step. "ru" as the argument switches to Russian.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Only a first argument of exactly "ru" selects Russian; no argument or any other value
        // leaves English.
        StaticData.RUL = args.Length > 0 && args[0] == "ru";
        Scene.Load();
        var enter = ControllerEnterToBuilding.I;
        var ui = Scene.UI;
        var garage = GarageController.I;

        Step("The player draws the default pistol", () => PlayerController.I.ControlWeapon.SetAvailableWeapon(WeaponsSubTypes.Glock));
        Step("Walk up to the house, asking for its vehicles", () => enter.EnterToInteractive(ObjectType.HOUSE, (int)HouseElementType.Cars, () => Console.WriteLine("  (the player walks in)")));
        Step("Yes: no car is stored, so the first available section opens", Scene.Dialog.OnClickAccept);
        Step("A second passes", () => SceneManager.Update(1));
        Step("Click the M16", () => ui.OnClickItem((int)WeaponsKinds.Rifle, (int)WeaponsSubTypes.m4));
        Step("Click the Vehicles tab (no car yet)", () => ui.HouseHead.OnClickTab((int)HouseElementType.Cars));
        Step("Click the Clothes tab", () => ui.HouseHead.OnClickTab((int)HouseElementType.Clothes));
        Step("Put the cap on", ui.OnClickAction);
        Step("Take the cap off", ui.OnClickAction);
        Step("Leave the house", () => ui.Active(false));

        Step("Drive the sedan into garage slot 0 and the truck into slot 1", () =>
        {
            garage.PackCar(Scene.Cars[0], 0);
            garage.PackCar(Scene.Cars[1], 1);
        });
        Step("Walk up to the house", () => enter.EnterToInteractive(ObjectType.HOUSE, (int)HouseElementType.Cars));
        Step("No", Scene.Dialog.OnClickCancel);
        Step("Walk up to the house again and say Yes", () =>
        {
            enter.EnterToInteractive(ObjectType.HOUSE, (int)HouseElementType.Cars);
            Scene.Dialog.OnClickAccept();
        });
        Step("Get the sedan out", ui.OnClickAction);
        Step("Drive the coupe into slot 0 and open the vehicles", () =>
        {
            garage.PackCar(Scene.Cars[2], 0);
            ControllerHouse.I.ActiveByID((int)HouseElementType.Cars);
        });
        Step("Leave the house", () => ui.Active(false));
        Step("Walk up to the garage, which has no building controller", () => enter.EnterToInteractive(ObjectType.GARAGE, 0));

        Step("Walk up to the weapon shop", () => enter.EnterToInteractive(ObjectType.SHOP_WEAPONS, 0));
        Step("Yes", Scene.Dialog.OnClickAccept);
        Step("Click the Carabin of the unavailable Snipers", () => ui.OnClickItem((int)WeaponsKinds.Sniper, (int)WeaponsSubTypes.Sniper));
        Step("Leave the shop", () => ui.Active(false));

        Console.WriteLine("> The side missions on offer");
        // Prints five offers, for ids 0 to 4 inclusive.
        for (var id = 0; id <= 4; id++)
        {
            Show(OSMMissionGeneration.GetInfo(id));
        }

        var massacre = OSMMissionGeneration.GetInfo(0);
        OSMMissionGeneration.StartMission(massacre);
        // An object without the "Player" tag, so its kills come from someone other than the
        // player.
        var bandit = new GameObject("Bandit");
        Mission(massacre, "Start a Massacre", () => { });
        Mission(massacre, "The player kills a passer-by on foot", () => Scene.Pedestrian().Hit(100, Scene.Player));
        Mission(massacre, "A bandit kills a passer-by", () => Scene.Pedestrian().Hit(100, bandit));
        Mission(massacre, "Five seconds pass", () => Frames(5));
        Mission(massacre, "The player kills until the target", () =>
        {
            // Each pass hits a new pedestrian whose Health is 1, so every hit kills, until the
            // mission's state is no longer Active.
            while (massacre.State == OSMMissionState.Active)
            {
                Scene.Pedestrian().Hit(100, Scene.Player);
            }
        });
        Mission(massacre, "The player kills one more", () => Scene.Pedestrian().Hit(100, Scene.Player));

        var timed = OSMMissionGeneration.GetInfo(0);
        // Keeps asking for mission 0 until one comes back with the Timed mod; if none ever does,
        // this loop does not end.
        while (timed.TypeMissionMod != OSMTypeMissionMod.Timed)
        {
            timed = OSMMissionGeneration.GetInfo(0);
        }
        OSMMissionGeneration.StartMission(timed);
        Mission(timed, "Start a timed Massacre and kill one", () => Scene.Pedestrian().Hit(100, Scene.Player));
        // Frames rounds the seconds up, so a timer of 2.5 seconds gives three updates.
        Mission(timed, "Its time runs out", () => Frames(timed.TargetTimer.TotalSeconds));
        Mission(timed, "The player kills one more", () => Scene.Pedestrian().Hit(100, Scene.Player));

        var roadMonster = OSMMissionGeneration.GetInfo(2);
        OSMMissionGeneration.StartMission(roadMonster);
        Mission(roadMonster, "Start Road Monster; the player kills a passer-by on foot", () => Scene.Pedestrian().Hit(100, Scene.Player));
        Mission(roadMonster, "The player runs a passer-by over with the sedan", () => Scene.Pedestrian().Hit(100, Scene.Cars[0].gameObject));
        Mission(roadMonster, "The truck in the garage runs a passer-by over", () => Scene.Pedestrian().Hit(100, Scene.Cars[1].gameObject));
        // The player's Healther starts at 100, so 100 damage takes it to 0 and it dies.
        Mission(roadMonster, "A bandit kills the player", () => Scene.Player.GetComponent<Healther>().Hit(100, bandit));
        Mission(roadMonster, "The sedan runs one more over", () => Scene.Pedestrian().Hit(100, Scene.Cars[0].gameObject));
    }

    private static void Frames(double seconds)
    {
        // One update per whole second, rounding a fraction up: for 2.5, i takes the values 0, 1
        // and 2.
        for (var i = 0; i < seconds; i++)
        {
            SceneManager.Update(1);
        }
    }

    private static void Step(string input, Action act)
    {
        Console.WriteLine("> " + input);
        act();
        var dialog = Scene.Dialog;
        var ui = Scene.UI;
        if (dialog.Window.activeSelf)
        {
            // Prints the icon's sprite name, the message, and the two button labels.
            Console.WriteLine("  [" + dialog.MainImage.sprite.name + "] " + dialog.Main.text + "  [" + dialog.Accept.text + "] [" + dialog.Cancel.text + "]");
        }
        if (ui.Window.activeSelf)
        {
            var tabs = ui.HouseHead.Tabs;
            // Reads exactly three tabs, the three that Scene builds.
            Console.WriteLine("  tabs: " + tabs[0].text + " | " + tabs[1].text + " | " + tabs[2].text);
            Console.WriteLine("  categories: " + ui.CategoriesText.text + "; items: " + ui.ItemsText.text);
            Console.WriteLine("  " + ui.NameText.text + ": " + ui.StatsText.text + "; count: " + ui.CountText.text + "; " + ui.StatusText.text);
            // localRotation is a quaternion, so a nonzero y means the place has been turned about
            // the up axis.
            Console.WriteLine("  preview " + ui.Preview.texture.width + "x" + ui.Preview.texture.height + ": camera z " + Scene.Camera.transform.localPosition.z.ToString("0.00")
                + ", root at " + Scene.CameraRoot.position + ", turned " + (Scene.PlaceModel.localRotation.y != 0 ? "yes" : "no"));
        }
        if (!dialog.Window.activeSelf && !ui.Window.activeSelf)
        {
            Console.WriteLine("  (nothing open)");
        }
    }

    private static void Mission(OSMMissionInfo info, string input, Action act)
    {
        Console.WriteLine("> " + input);
        act();
        Console.WriteLine("  " + info.Name + ": " + info.CurrentCount + "/" + info.TargetCount + ", " + info.CurrentTimer + ", " + info.State);
    }

    private static void Show(OSMMissionInfo info)
    {
        var reward = string.Empty;
        foreach (var item in info.Reward.Items)
        {
            // Each reward adds a space, its name, a space and its amount, so rewards print as one
            // run after "Reward:".
            reward += " " + item.Key + " " + item.Value;
        }
        Console.WriteLine("  " + info.Name + ": " + info.Description + ". " + info.AddInfo + ". Reward:" + reward + "; timer " + info.TargetTimer);
    }
}
