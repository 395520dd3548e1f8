/*
 * Tests for menu and effect behaviours that run frame by frame: FadeMain's staged building of the
 * menu and its fade-out, the bobbing arrow hint, HideEffect's timed fade, and AnimEvent's flags
 * set by message. Frames steps a fixed number of frames, so stages that advance once per frame can
 * be counted, while Game.Run steps by time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) {
            Host.Step(Scenes.FrameTime);
        }
    }

    [Fact]
    public void FadeMainBuildsTheMenuStepByStepThenFadesAndGoes()
    {
        Host.Clear();
        Scenes.BuildMenu();
        Image overlay = GameObject.Find("Fade").GetComponent<Image>();
        Image bar = GameObject.Find("bar").GetComponent<Image>();

        // After one frame the menu exists with MainUI still disabled, and its canvas already uses
        // the UI camera.
        Frames(1);
        GameObject menu = GameObject.Find("Main");
        Assert.False(menu.GetComponent<MainUI>().enabled);
        Assert.Same(GameObject.Find("CameraUI").GetComponent<Camera>(), menu.GetComponent<Canvas>().worldCamera);
        Frames(6);
        // The loading bar gains one fifteenth per frame: 6 frames give 6/15, 0.4.
        Assert.Equal(6 / 15f, bar.fillAmount, 4);
        Frames(5);
        Transform panel = menu.transform.Find("Scroll/Panel");
        // By frame 12 the scroll panel holds 11 children named by index, with the grid layout
        // still off.
        Assert.Equal(11, panel.childCount);
        Assert.Equal("10", panel.GetChild(10).name);
        Assert.False(panel.GetComponent<GridLayoutGroup>().enabled);
        // By frame 17 sound, MainUI, scroll snapping and the grid are on and the bar is hidden,
        // while the overlay is still opaque.
        Frames(5);
        Assert.NotNull(GameObject.Find("Sound").GetComponent<Sound>());
        Assert.True(menu.GetComponent<MainUI>().enabled);
        Assert.True(menu.GetComponentInChildren<ScrollSnapRect>().enabled);
        Assert.True(panel.GetComponent<GridLayoutGroup>().enabled);
        Assert.False(bar.transform.parent.gameObject.activeSelf);
        Assert.Equal(1, overlay.color.a);

        // The overlay fades over about 60 frames and is about half way at 30. Assert.False on it
        // uses Unity's check for a destroyed object.
        Frames(30);
        Assert.InRange(overlay.color.a, 0.4f, 0.6f);
        Frames(31);
        Assert.False(overlay);
    }

    [Fact]
    public void FadeMainWithoutRateBoxOnlyFades()
    {
        Host.Clear();
        GameObject fade = Scenes.Add<Image>("Fade", null).gameObject;
        fade.AddComponent<FadeMain>();
        // With only a Fade image, FadeMain starts fading on the first frame and the image is
        // destroyed within 61 frames, with no Main built.
        Frames(1);
        Assert.True(fade.GetComponent<Image>().color.a < 1);
        Frames(60);
        Assert.False(fade);
        Assert.Null(GameObject.Find("Main"));
    }

    [Fact]
    public void ArrowHintBobsDownThenUp()
    {
        Host.Clear();
        Scenes.BuildMenu();
        RectTransform arrow = GameObject.Find("ArrowHint").GetComponent<RectTransform>();
        // The arrow goes down to about -12.5 in the first half second and back to about 0 in the
        // next.
        Game.Run(0.5f);
        Assert.InRange(arrow.anchoredPosition.y, -13.5f, -11.5f);
        Game.Run(0.5f);
        Assert.InRange(arrow.anchoredPosition.y, -1.5f, 0.5f);
    }

    [Fact]
    public void HideEffectWaitsFadesAndDeactivatesWithAlphaRestored()
    {
        Game.Level();
        GameObject effect = GameObject.Find("Effect");
        Material mesh = effect.GetComponent<MeshRenderer>().material;
        // The effect stays opaque until about 5 s, is near half alpha 0.5 s later, and by 6 s is
        // inactive with alpha back at 1 for its next use.
        Game.Run(4.9f);
        Assert.Equal(1, mesh.color.a);
        Game.Run(0.5f);
        Assert.InRange(mesh.color.a, 0.4f, 0.7f);
        Game.Run(0.6f);
        Assert.False(effect.activeSelf);
        Assert.Equal(1, mesh.color.a);

        // Reused from the pool, it waits the whole time again.
        effect.SetActive(true);
        Game.Run(4.9f);
        Assert.True(effect.activeSelf);
        Assert.Equal(1, mesh.color.a);

        // A skinned mesh is the one that fades when both are there.
        GameObject both = Scenes.Add<MeshRenderer>("Both", null).gameObject;
        Material skinned = both.AddComponent<SkinnedMeshRenderer>().material;
        both.AddComponent<HideEffect>();
        // After 5.5 s the skinned mesh's material has lost alpha, while the mesh renderer's
        // material has not.
        Game.Run(5.5f);
        Assert.True(skinned.color.a < 1);
        Assert.Equal(1, both.GetComponent<MeshRenderer>().material.color.a);
    }

    [Fact]
    public void AnimationEventsSetTheFlags()
    {
        Host.Clear();
        AnimEvent anim = Scenes.Add<AnimEvent>("Anim", null);
        // SendMessage calls the component's methods by name: attack sets isAttack alone, then
        // finish and throwAttack set isFinish and isThrow.
        anim.gameObject.SendMessage("attack");
        Assert.True(anim.isAttack);
        Assert.False(anim.isFinish);
        anim.gameObject.SendMessage("finish");
        anim.gameObject.SendMessage("throwAttack");
        Assert.True(anim.isFinish);
        Assert.True(anim.isThrow);
    }
}
