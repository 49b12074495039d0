/*
 * Receives calls by method name and passes them on. The game mode, id and popup value are
 * broadcast to this object and its children. Classic mode is written straight to the classic
 * controller, and quitting starts the title screen's MoveMenu coroutine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SimonGC_JSinterface : MonoBehaviour
{
	public int GameMode;

	public Classic_gameControl obj_ClassicGC;

	public TitleScreenScript obj_TitleScreen;

	public virtual void SendGameModeToSimon(int gMode)
	{
		GameMode = gMode;
		// BroadcastMessage calls the named method on every MonoBehaviour of this GameObject and
		// its children.
		base.BroadcastMessage("UpdateGameMode", gMode);
	}

	public virtual void SendGameModeToClassic(int gMode)
	{
		obj_ClassicGC.gameMode = gMode;
	}

	public virtual void SendID(string id)
	{
		base.BroadcastMessage("CompareTags", id);
	}

	public virtual void QuitToMenu(string reason)
	{
		StartCoroutine_Auto(obj_TitleScreen.MoveMenu(reason));
	}

	public virtual void UpdateRPops(string x)
	{
		base.BroadcastMessage("rPopUpdate", x);
	}

	public virtual void Main()
	{
	}
}
