// The host's scene table: the root objects and components of each scene, as the Unity editor would have saved them.
// Components are named by type; one that is not in the build yet is left out with a warning.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	static readonly (string scene, string path, string[] components)[] table =
	{
		("CorpLogo", "GameController", new[] { "GameController" }),
		("CorpLogo", "CorpLogo", new[] { "CorpLogo" }),
		("Intro", "LPDownload", new[] { "LPDownload" }),
		("Intro", "LPSimpleDownload", new[] { "LPSimpleDownload" }),
		("Intro", "LPLoading", new[] { "LPLoading" }),
		("Intro", "DownLoadUrl", new[] { "DownLoadUrl" }),
		("Intro", "LPAchievementTip", new[] { "LPAchievementTip" }),
		("Intro", "LPLocalization", new[] { "LPLocalization" }),
		("Intro", "Intro", new[] { "Intro" }),
		("Common", "UI_Popup", new[] { "LPPopupController", "NetworkController", "LPRefreshController" }),
		("Common", "UI_Popup/Camera_UI/UIControl", new[] { "LobbyUIControl" }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor", new[] { "PopupManager" }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Top_Panel", new[] { "LobbyTopUI" }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/Bottom_Panel", new[] { "NewLobbyBottomPanel" }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LeftBottom_Panel", new[] { "NewLeftBottomPanel" }),
		("Common", "UI_Popup/Camera_UI/UIControl/Anchor/LoginCartoon", new[] { "LoginCartoon" }),
		("NewLobby", "UI_HLobby", new[] { "NewLobbyControl" }),
		("NewLobby", "UI_HLobby/UIControl/Anchor/Stage", new[] { "HorizontalStageController" }),
		("SceneLoader", "SceneLoader", new[] { "SceneController" }),
		("Stage", "Game", new[] { "StageControl" }),
	};

	public static void Register()
	{
		foreach (var row in table)
		{
			if (!SceneManager.sceneTable.ContainsKey(row.scene))
			{
				string name = row.scene;
				SceneManager.sceneTable[name] = () => Build(name);
			}
		}
	}

	static void Build(string scene)
	{
		foreach (var row in table)
		{
			if (row.scene != scene)
				continue;
			GameObject go = MakePath(row.path);
			foreach (string typeName in row.components)
			{
				Type type = Type.GetType(typeName + ", Assembly-CSharp");
				if (type == null)
					Debug.LogWarning("scene " + scene + ": " + typeName + " is not in the build");
				else if (go.GetComponent(type) == null)
					go.AddComponent(type);
			}
		}
	}

	static GameObject MakePath(string path)
	{
		string[] parts = path.Split('/');
		GameObject go = GameObject.Find(parts[0]);
		if (go == null)
			go = new GameObject(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			Transform child = go.transform.Find(parts[i]);
			if (child == null)
			{
				child = new GameObject(parts[i]).transform;
				child.SetParent(go.transform, false);
			}
			go = child.gameObject;
		}
		return go;
	}
}
