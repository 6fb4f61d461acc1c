using System;
using CyreLor;
using CyreLor.UI.SPLAT;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The splat game: the common services, the ads (ServicesScene.AddAds), the main window
    /// on Page.Base, the game-mode window on Page.GameMode, the result window on Page.Result, a
    /// level (Field, Unit) and the camera, with the Config/Splat levels.
    /// </summary>
    public static class SplatScene
    {
        public static void Build(Session session)
        {
            BaseScene.Build(session);
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/Splat");
            StaticType.Localization.Instance<Localization>().Folders.Add("Localization/Splat");
            ServicesScene.AddAds();

            BaseScene.Window<WindowMain>(Page.Base, Page.Main);
            var gameMode = BaseScene.Window<WindowGameModeSplat>(Page.GameMode);
            BaseScene.Set(gameMode, "priceSkipAds", new ReferencePriceAds { PlacementId = "rewardedVideo" });
            var skip = gameMode.transform.Find("buttonSkip");
            skip.GetComponent<UnityEngine.UI.Button>().interactable = false;
            gameMode.transform.Find("startPosition").localPosition = new Vector3(0, -600, 0);
            gameMode.transform.Find("targetPosition").localPosition = new Vector3(0, -300, 0);
            BaseScene.Set(BaseScene.Window<WindowResultSplat>(Page.Result), "priceNext", new ReferencePriceAds { PlacementId = "video" });

            var level = new GameObject("Level").transform;
            BaseScene.Add<FieldSplat>(level, "Field");
            BaseScene.Add<UnitSplat>(level, "Unit").transform.Find("effectsComplete").gameObject.SetActive(false);
            new GameObject("Camera", typeof(Camera), typeof(CameraSystemSplat));
        }
    }
}
