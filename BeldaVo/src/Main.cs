/*
 * Lets the player buy a property for 50000 by pressing B within 3 units of a fixed point, keeping
 * the bought state in the first line of a save file. The first tick shows a load notice and sets
 * the first line of ScriptHookVDotNet.ini to an Insert reload key. After a purchase, the code
 * rewrites the save file and sends Insert, which relies on that earlier ini change.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Native;
using GTA.Math;

namespace BeldaVo
{
    public class Main : Script
    {
        private bool firstTime = true;
        readonly string ModName = "B Key Handler";
        readonly string Developer = "Sample Author";
        readonly string Version = "1.0";

        /// <summary>
        /// Purchase spot; onKeyDown compares the player's distance from it against 3.
        /// </summary>
        readonly Vector3 mytrigger = new Vector3(346.3123f, 3406.681f, 36.51992f);

        public Main()
        {

            Tick += onTick; //Tick event
            KeyDown += onKeyDown; //KeyDown event

            Interval = 1; //Tick Delay
        }

        private void onTick(object sender, EventArgs e)
        {

            // Runs once: the flag is cleared before the ini is touched, so a failing ini write is
            // not retried on later ticks.
            if (firstTime)
            {
                UI.Notify(ModName + " " + Version + " by " + Developer + " Loaded");
                firstTime = false;

                // Change INI
                var ini = System.IO.File.ReadAllLines(@"ScriptHookVDotNet.ini");
                // Replaces whatever the first line held, so the ini must have at least one line or
                // this throws.
                ini[0] = "ReloadKey=Insert";
                System.IO.File.WriteAllLines(@"ScriptHookVDotNet.ini", ini);
            }
        }

        private void onKeyDown(object sender, KeyEventArgs e)
        {

            // Read file
            System.IO.StreamReader file = new System.IO.StreamReader("scripts/TruckingMissions.sav");
            // Only the first line sets the state; an empty file gives null, which matches neither
            // text below, so no message appears.
            string line = file.ReadLine();
            file.Close();

            // Player money read
            int myMoney = Game.Player.Money;

            // The first two B checks return, so at most one subtitle shows. For example, at 2
            // units with 60000 money and the false line, the player buys and keeps 10000.
            if (e.KeyCode == Keys.B)
            {
                if ((Game.Player.Character.Position - mytrigger).Length() < 3)
                {
                    if (myMoney >= 50000)
                    {
                        if (line == "PropertyBought=false")
                        {
                            UI.ShowSubtitle("Property Bought");

                            // write file
                            var lines = System.IO.File.ReadAllLines(@"scripts/TruckingMissions.sav");
                            // Once the first line says true, later presses reach only the third
                            // check.
                            lines[0] = "PropertyBought=true";
                            System.IO.File.WriteAllLines(@"scripts/TruckingMissions.sav", lines);
                            // Refresh Scripts
                            System.Windows.Forms.SendKeys.SendWait("{INSERT}");

                            // Reduce Money
                            Game.Player.Money = Game.Player.Money - 50000;
                            return;
                        }
                    }

                }
            }

            if (e.KeyCode == Keys.B)
            {
                if ((Game.Player.Character.Position - mytrigger).Length() < 3)
                {
                    if (myMoney < 50000)
                    {
                        if (line == "PropertyBought=false")
                        {
                            UI.ShowSubtitle("Not Enough Money");
                            return;
                        }
                    }

                }
            }


            if (e.KeyCode == Keys.B)
            {
                if ((Game.Player.Character.Position - mytrigger).Length() < 3)
                {
                    if (line == "PropertyBought=true")
                    {
                        UI.ShowSubtitle("Property Already Bought");
                    }

                }
            }


        }

    }

}
