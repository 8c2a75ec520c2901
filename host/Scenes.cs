// The scenes and prefabs of the game, as Unity's scene and prefab files would hold them: their
// objects, components and inspector wiring. Each registers under the name the scripts load.
using System.IO;
using UnityEngine;
using static Build;

static class Scenes
{
	public static void Register()
	{
		// The project's Physics 2D settings: drops touch only the ground's layer and the player's and
		// pet's (Default), never each other or the enemies.
		for (int layer = 1; layer < 32; layer++)
			if (layer != LayerMask.NameToLayer("Platform")) Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Drop"), layer);
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["LoadingShop"] = () => Loading(1);
		Engine.scenes["LoadingGamePlay"] = () => Loading(0);
		Resources.builders["Menu/Setting"] = Setting;
		GamePlay.Register();
		MenuShop.Register();
		SelectStage.Register();
		Shops.Register();
	}

	static void Menu()
	{
		var audio = Obj("AudioController");
		Fill(audio.AddComponent<AudioController>());
		Obj("AdsVideoController").AddComponent<AdsVideoController>();
		Obj("InappController").AddComponent<InappController>();
		var data = Obj("DataController").AddComponent<DataController>();
		data.textAssetInstance = new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Items.json")));
		Add<Camera>("Main Camera");
		var menu = Obj("Menu");
		Fill(menu.AddComponent<MenuController>());
		Button("Start", menu.transform, menu, "OnclickStart");
		Button("Setting", menu.transform, menu, "OnclickSetting");
	}

	static void Loading(int type)
	{
		Add<Camera>("Main Camera");
		var g = Obj("Loading");
		Fill(g.AddComponent<LoadingController>()).typeOfLoading = type;
	}

	static Object Setting()
	{
		var g = Obj("Setting");
		var s = Fill(g.AddComponent<SettingController>());
		Button("Sound", s.board.transform, g, "OnclickSound");
		Button("Music", s.board.transform, g, "OnclickMusic");
		Button("Close", s.board.transform, g, "OnclickClose");
		return g;
	}
}
