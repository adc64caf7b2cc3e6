/*
 * Keeps a single energy point that refills two minutes after it is spent. Start restores the
 * count, the lost counter and the loss time from PlayerStat; lostLife spends the point and saves
 * all three; Update, while energy is below the maximum, counts whole two-minute intervals since
 * the loss, refills once they cover the deficit and writes a countdown string to livestimer.
 */
using UnityEngine;
using System;

//TIMER CODE HERE
public class energyTime : MonoBehaviour {
	
		const int MAX_LIVES = 1;
		static TimeSpan newLifeInterval = new TimeSpan (0, 2, 0);

		public static int livesLeft = MAX_LIVES;
		public static int livescounter = MAX_LIVES;

		int Playerlife;
		DateTime oldDate;
		DateTime currentDate;
		int hours;
		DateTime lostLifeTimeStamp;
		public static string livestimer;
		int amountOfIntervalsPassed;
	public static int livescount;

	bool EnergyToggled = false;
		
		void Start ()
		{	
			livesLeft = gameGlobal.PlayerStat.Energy;
			livescounter = gameGlobal.PlayerStat.EnergyLost;

			// A failed parse leaves DateTime.MinValue, so the elapsed time is very large and
			// Update refills energy on its first frame below the maximum.
			DateTime.TryParse (gameGlobal.PlayerStat.EnergyTime, out oldDate);
			lostLifeTimeStamp = oldDate;
		}
		
		
		void Update ()
		{	

			if (livesLeft < MAX_LIVES) {
			
				TimeSpan diff = DateTime.Now - lostLifeTimeStamp;

				int min = Convert.ToInt32(Math.Floor(diff.TotalMinutes));
				int sec = diff.Seconds;
				// Uses the interval count from the previous frame, since it is updated below; 30
				// seconds after a loss in the first interval the text reads 01:29.
				livestimer = string.Format("{0:00}:{1:00}", 1 - min + 2 * amountOfIntervalsPassed, 59-sec);

				try
				{
					double intervals = Math.Floor( diff.TotalSeconds / newLifeInterval.TotalSeconds );
					amountOfIntervalsPassed = Convert.ToInt32( intervals );
				}
				catch ( OverflowException e )
				{
					amountOfIntervalsPassed = MAX_LIVES;
				}
				
				// With a counter of 0 one full interval refills: a point lost at minute 0 is back
				// from minute 2.
				if(amountOfIntervalsPassed + livescounter >= MAX_LIVES)
				{
					livesLeft = MAX_LIVES;
					livescounter = MAX_LIVES;
					Debug.Log("over");
				}
				else{
					
					livesLeft = getAmountOfLives();
		
				}
			}else{
				  
				}
				
			}
		
		[ContextMenu("Lose Life")]
		public void lostLife()
		{
		
			Debug.Log("LostLife");
			//Save lostLifeTimeStamp
			if( livesLeft == MAX_LIVES ){
				lostLifeTimeStamp = DateTime.Now;
				gameGlobal.PlayerStat.EnergyTime = lostLifeTimeStamp.ToString();
				PlayerPrefs.SetString("EnergyTime", lostLifeTimeStamp.ToString());
			}
			
			livesLeft -= 1;
			if (livesLeft >= 0) {
			
				livescounter -= 1;
				gameGlobal.PlayerStat.Energy = livesLeft;
				gameGlobal.PlayerStat.EnergyLost = livescounter;

				PlayerPrefs.SetInt("Energy",  livesLeft);
				PlayerPrefs.SetInt("EnergyLost",  livescounter);
				PlayerPrefs.Save ();
			}
		}
		
		int getAmountOfLives()
		{
			return Mathf.Min (livescounter + (amountOfIntervalsPassed), MAX_LIVES);
		}
		

	}
