/*
 * Runs the main menu: on start it shows the app version, starts a social sign-in whose result is
 * ignored, and clears daily mission progress and claim flags on a new day; buttons load the shop
 * loading scene or open the settings prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;
using System;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public tk2dTextMesh txtCurrentVersion;


    void Start()
    {
        txtCurrentVersion.text = "Current version: " + Application.version;

        Social.localUser.Authenticate(success => {
        });

        // Storing today's day of year marks the reset as done, so a later Start on the same day
        // keeps progress.
        if(System.DateTime.Now.DayOfYear != GameManager._dayYear)
        {
            GameManager._dayYear = System.DateTime.Now.DayOfYear;
            for (int a = 0; a < GameManager.progressMisionDaily.Length; a++)
            {
                GameManager.progressMisionDaily[a] = 0;
                GameManager.receiveMisionDaily[a] = 0;
            }
        }
    }

    void OnclickStart()
    {
        AudioController.Instance.SoundButtonAll();
        SceneManager.LoadScene("LoadingShop");
    }

    void OnclickSetting()
    {
        AudioController.Instance.SoundButtonAll();
        Instantiate(Resources.Load("Menu/Setting"), Vector3.zero, Quaternion.identity);
    }
}
