/*
 * Shows the animated menu backdrop by playing three fixed lists of four MenuCinematics objects,
 * which ScreenManager owns and shares, one list at a time in the loop List1, List2, List3, List1.
 * LoadContent fills the lists and starts the cinematics of the first list. Each Update hands the
 * current list to CycleMenuCinematics, which enables the list once and then hides each cinematic
 * as it reports done, counting these in counter. When four have finished, Update restarts the next
 * list's cinematics and resets the shared flag and counter. UnloadContent switches every cinematic
 * and effect layer off, and Draw is empty, so everything seen comes from objects switched on
 * through their Enabled and Visible flags.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace AcidRainHeroes
{
	/// <summary>
	/// The background screen sits behind all the other menu screens.
	/// It cycles through groups of menu cinematics regardless
	/// of whatever transitions the screens on top of it are doing.
	/// </summary>
	class BackgroundScreen : GameScreen
	{
		#region Fields
		/// <summary>
		/// Created on first LoadContent and unloaded in UnloadContent; nothing in this class loads
		/// through it.
		/// </summary>
		ContentManager content;
		/// <summary>
		/// Number of cinematics in the current list that have reported done since the list was
		/// started; Update moves to the next list when it equals 4, the size of every list.
		/// </summary>
		int counter = 0;
		/// <summary>
		/// Starts as List1 by default, which is the list LoadContent starts playing.
		/// </summary>
		CinematicState cinematicState;

		/// <summary>
		/// One cinematic object can sit in more than one list (kissMenuCinematic is in lists 1 and
		/// 2), so it is restarted with new arguments each time one of its lists comes up.
		/// </summary>
		List<MenuCinematics> menuCinematicsList1 = new List<MenuCinematics>();
		List<MenuCinematics> menuCinematicsList2 = new List<MenuCinematics>();
		List<MenuCinematics> menuCinematicsList3 = new List<MenuCinematics>();

		/// <summary>
		/// True while the current list has just been started and its members still need enabling;
		/// CycleMenuCinematics clears it after one pass.
		/// </summary>
		bool turnOnMenuCinematics = true;

		enum CinematicState
		{
			List1,
			List2,
			List3,
		};

		#endregion

		#region Initialization


		/// <summary>
		/// Constructor.
		/// </summary>
		public BackgroundScreen()
		{
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
			TransitionOffTime = TimeSpan.FromSeconds(0.5);
		}


		/// <summary>
		/// Loads graphics content for this screen. 
		/// </summary>
		public override void LoadContent()
		{

			// Creates the content manager only once, even if LoadContent is called again.
			if (content == null)
			{
				content = new ContentManager(ScreenManager.Game.Services, "Content");
			}
			// The order in each list matches the second argument later passed to PlayCinematic1
			// for that list, 0 through 3.
			menuCinematicsList1.Add(ScreenManager.deathMenuCinematic);

			menuCinematicsList1.Add(ScreenManager.trackingMenuCinematic);

			menuCinematicsList1.Add(ScreenManager.kissMenuCinematic);

			menuCinematicsList1.Add(ScreenManager.throughDarknessCinematic);

			menuCinematicsList2.Add(ScreenManager.injuredManCinematic);

			menuCinematicsList2.Add(ScreenManager.throughDarknessCinematic);

			menuCinematicsList2.Add(ScreenManager.caveRunCinematic);

			menuCinematicsList2.Add(ScreenManager.kissMenuCinematic);

			menuCinematicsList3.Add(ScreenManager.handShakeMenuCinematic);

			menuCinematicsList3.Add(ScreenManager.caveRunCinematic);

			menuCinematicsList3.Add(ScreenManager.trackingMenuCinematic);

			menuCinematicsList3.Add(ScreenManager.injuredManCinematic);

			// Starts list 1 to match the initial List1 state; cinematics that also get
			// PlayCinematic2 take 2 as the first argument, and the rest take 1.
			ScreenManager.deathMenuCinematic.PlayCinematic1(2, 0, ScreenManager.playerDeathCine1);
			ScreenManager.deathMenuCinematic.PlayCinematic2(ScreenManager.playerDeathCine2);

			ScreenManager.trackingMenuCinematic.PlayCinematic1(1, 1, ScreenManager.trackingCine);

			ScreenManager.kissMenuCinematic.PlayCinematic1(2, 2, ScreenManager.kissAnimatedTexture1);
			ScreenManager.kissMenuCinematic.PlayCinematic2(ScreenManager.kissAnimatedTexture2);

			ScreenManager.throughDarknessCinematic.PlayCinematic1(1, 3, ScreenManager.throughDarknessTexture);

			// These effect layers stay on for the whole life of the screen, whichever list is
			// playing.
			ScreenManager.menuClouds.Enabled = ScreenManager.menuClouds.Visible = true;
			ScreenManager.fullScreenSmoke.Enabled = ScreenManager.fullScreenSmoke.Visible = true;
			ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = true;
			ScreenManager.rescueStillShots.cinematicSmoke.Enabled = ScreenManager.rescueStillShots.cinematicSmoke.Visible = true;

		}

		public override void UnloadContent()
		{
			// Turns off all seven cinematics and their smoke, not only those in the current list,
			// so none keep running after this screen is removed.
			ScreenManager.deathMenuCinematic.Enabled = ScreenManager.deathMenuCinematic.Visible = false;
			ScreenManager.deathMenuCinematic.cinematicSmoke.Enabled = ScreenManager.deathMenuCinematic.cinematicSmoke.Visible = false;

			ScreenManager.trackingMenuCinematic.Enabled = ScreenManager.trackingMenuCinematic.Visible = false;
			ScreenManager.trackingMenuCinematic.cinematicSmoke.Enabled = ScreenManager.trackingMenuCinematic.cinematicSmoke.Visible = false;

			ScreenManager.kissMenuCinematic.Enabled = ScreenManager.kissMenuCinematic.Visible = false;
			ScreenManager.kissMenuCinematic.cinematicSmoke.Enabled = ScreenManager.kissMenuCinematic.cinematicSmoke.Visible = false;

			ScreenManager.handShakeMenuCinematic.Enabled = ScreenManager.handShakeMenuCinematic.Visible = false;
			ScreenManager.handShakeMenuCinematic.cinematicSmoke.Enabled = ScreenManager.handShakeMenuCinematic.cinematicSmoke.Visible = false;

			ScreenManager.injuredManCinematic.Enabled = ScreenManager.injuredManCinematic.Visible = false;
			ScreenManager.injuredManCinematic.cinematicSmoke.Enabled = ScreenManager.injuredManCinematic.cinematicSmoke.Visible = false;

			ScreenManager.throughDarknessCinematic.Enabled = ScreenManager.throughDarknessCinematic.Visible = false;
			ScreenManager.throughDarknessCinematic.cinematicSmoke.Enabled = ScreenManager.throughDarknessCinematic.cinematicSmoke.Visible = false;

			ScreenManager.caveRunCinematic.Enabled = ScreenManager.caveRunCinematic.Visible = false;
			ScreenManager.caveRunCinematic.cinematicSmoke.Enabled = ScreenManager.caveRunCinematic.cinematicSmoke.Visible = false;

			ScreenManager.rescueStillShots.Enabled = ScreenManager.rescueStillShots.Visible = false;
			ScreenManager.rescueStillShots.cinematicSmoke.Enabled = ScreenManager.rescueStillShots.cinematicSmoke.Visible = false;

			ScreenManager.menuClouds.Enabled = ScreenManager.menuClouds.Visible = false;
			ScreenManager.fullScreenSmoke.Enabled = ScreenManager.fullScreenSmoke.Visible = false;
			content.Unload();

		}
		#endregion

		#region Update and Draw
		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			// Passing false for coveredByOtherScreen keeps the base logic from treating this
			// screen as covered by the menus shown over it.
			base.Update(gameTime, otherScreenHasFocus, false);
			switch (cinematicState)
			{
				case CinematicState.List1:
					CycleMenuCinematics(menuCinematicsList1);
					// Example: list 1 has four entries, and once each has set menuCinematicDone,
					// counter goes 1, 2, 3, 4 and this branch fires.
					if (counter == 4)
					{
						// Raising the flag makes the next CycleMenuCinematics call enable the new
						// list's members.
						turnOnMenuCinematics = true;
						counter = 0;

						cinematicState = CinematicState.List2;

						// Restarts each member of list 2 at its position in that list before the
						// list is enabled on the next frame.
						ScreenManager.injuredManCinematic.PlayCinematic1(1, 0, ScreenManager.injuredManTexture);

						ScreenManager.throughDarknessCinematic.PlayCinematic1(1, 1, ScreenManager.throughDarknessTexture);

						ScreenManager.caveRunCinematic.PlayCinematic1(1, 2, ScreenManager.caveRunTexture);

						ScreenManager.kissMenuCinematic.PlayCinematic1(2, 3, ScreenManager.kissAnimatedTexture1);
						ScreenManager.kissMenuCinematic.PlayCinematic2(ScreenManager.kissAnimatedTexture2);

					}
					break;
				case CinematicState.List2:
					CycleMenuCinematics(menuCinematicsList2);
					if (counter == 4)
					{
						turnOnMenuCinematics = true;
						counter = 0;

						cinematicState = CinematicState.List3;

						// Same pattern for list 3: the two-part cinematic gets PlayCinematic2 as
						// well.
						ScreenManager.handShakeMenuCinematic.PlayCinematic1(2, 0, ScreenManager.handShakeAnimatedTexture1);
						ScreenManager.handShakeMenuCinematic.PlayCinematic2(ScreenManager.handShakeAnimatedTexture2);

						ScreenManager.trackingMenuCinematic.PlayCinematic1(1, 2, ScreenManager.trackingCine);

						ScreenManager.caveRunCinematic.PlayCinematic1(1, 1, ScreenManager.caveRunTexture);

						ScreenManager.injuredManCinematic.PlayCinematic1(1, 3, ScreenManager.injuredManTexture);

					}
					break;
				case CinematicState.List3:
					CycleMenuCinematics(menuCinematicsList3);
					if (counter == 4)
					{
						turnOnMenuCinematics = true;
						counter = 0;

						cinematicState = CinematicState.List1;

						// Repeats the LoadContent start-up of list 1, closing the loop.
						ScreenManager.deathMenuCinematic.PlayCinematic1(2, 0, ScreenManager.playerDeathCine1);
						ScreenManager.deathMenuCinematic.PlayCinematic2(ScreenManager.playerDeathCine2);

						ScreenManager.trackingMenuCinematic.PlayCinematic1(1, 1, ScreenManager.trackingCine);

						ScreenManager.kissMenuCinematic.PlayCinematic1(2, 2, ScreenManager.kissAnimatedTexture1);
						ScreenManager.kissMenuCinematic.PlayCinematic2(ScreenManager.kissAnimatedTexture2);

						ScreenManager.throughDarknessCinematic.PlayCinematic1(1, 3, ScreenManager.throughDarknessTexture);

					}
					break;
			}
		}

		/// <summary>
		/// Method that cycles through the given menu cinematic list
		/// </summary>
		void CycleMenuCinematics(List<MenuCinematics> genericList)
		{
			// Enabling happens once per list start, not on every frame.
			if (turnOnMenuCinematics)
			{
				foreach (MenuCinematics g in genericList)
				{
					g.Enabled = g.Visible = true;
				}

				turnOnMenuCinematics = false;
			}

			// This also runs in the same call right after enabling, because the flag has just been
			// cleared.
			if (!turnOnMenuCinematics)
			{
				foreach (MenuCinematics g in genericList)
				{
					// Clearing menuCinematicDone after counting means each finish is counted once,
					// and the finished cinematic stays hidden until one of its lists is started
					// again.
					if (g.menuCinematicDone)
					{
						g.Enabled = g.Visible = false;
						counter++;
						g.menuCinematicDone = false;
					}
				}
			}
		}

		/// <summary>
		/// Draws the background screen.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{

		}
		#endregion
	}
}
