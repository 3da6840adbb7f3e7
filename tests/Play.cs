using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

//Starts the host as a player would and types commands into it, keeping what it printed
public class Play
{
	/// <summary>
	/// The buttons present in four-button play; Button_Purple joins only with five.
	/// </summary>
	public static readonly string[] s_Four = { "Button_Blue", "Button_Green", "Button_Yellow", "Button_Red" };

	public Host m_Host;
	private StringWriter m_Out = new StringWriter();

	public Play(int nWidth = 320, int nHeight = 480, bool bKeepPrefs = false)
	{
		// The host logs through Console; each new Play takes over output, so an older Play's
		// Output stops growing.
		Console.SetOut(m_Out);
		if(!bKeepPrefs)
			PlayerPrefs.DeleteAll();
		m_Host = new Host(nWidth, nHeight);
	}

	public string Output
	{
		get { return m_Out.ToString(); }
	}

	//Runs the commands and returns what they printed
	public string Run(params string[] commands)
	{
		int nFrom = Output.Length;
		foreach(string sCommand in commands)
			m_Host.Command(sCommand);
		return Output.Substring(nFrom);
	}

	public static string[] Lit(string sOutput)
	{
		// Keeps the order lit, so [0] is the first button of the sequence.
		return Regex.Matches(sOutput, @"\[sprite\] (Button_\w+) AnimOne frame 1").Select(m => m.Groups[1].Value).ToArray();
	}

	//From the main menu into a mode, with the options set first when given
	public static Play Mode(string sButton, params string[] options)
	{
		Play play = new Play();
		if(options.Length > 0)
			play.Run(new[] { "tap Options_Button", "wait 1" }.Concat(options).Concat(new[] { "tap Back_Button", "wait 1" }).ToArray());
		play.Run("tap Play_Button", "wait 1", "tap " + sButton, "wait 1");
		return play;
	}

	//Memory mode: waits for the device's sequence and taps it back; returns what it lit
	public string[] Repeat()
	{
		// Relies on the whole sequence finishing within 3.5 s.
		string[] lit = Lit(Run("wait 3.5"));
		foreach(string sButton in lit)
			Run("tap " + sButton);
		return lit;
	}

	//Speed mode: waits for the next colour called out and returns its button
	public string NextCall()
	{
		// 60 steps of 0.1 s: gives up after 6 s and returns null.
		for(int i = 0; i < 60; i++)
		{
			Match call = Regex.Match(Run("wait 0.1"), @"SpeedManager: Voice(\w+)");
			if(call.Success)
				return "Button_" + call.Groups[1].Value;
		}
		return null;
	}

	public static float X(string sName)
	{
		return GameObject.Find(sName).transform.position.x;
	}
}
