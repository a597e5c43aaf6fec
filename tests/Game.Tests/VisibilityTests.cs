/*
 * Drives the visibility components through a scene host. Each test loads a scene with a
 * TestBinding named "Binding" and attaches a tweener plus a visibility component that follows that
 * binding. It then runs one frame, flips the binding value and advances time with Host.Run to
 * check position, alpha and active state partway through and at the end. The timings fit a 0.25 s
 * transition: at 0.1 s the value is strictly between the ends, and at 0.25 s it sits on the
 * target.
 */
using System.Collections;
using DG.Tweening;
using TordeRel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class VisibilityTests : SceneTest
{
    [Fact]
    public void RectTweenerSlidesOutByItsOffsetAndBackFromIt()
    {
        // These locals are assigned inside the load callback, so they only hold values after
        // LoadScene has run it.
        TestBinding<bool> binding = null;
        GameObject panel = null;
        Host.LoadScene("Level", () =>
        {
            binding = Add<TestBinding<bool>>("Binding");
            binding.Data = true;
            panel = new GameObject("Panel", typeof(RectTransform));
            panel.AddComponent<VisibilityRectTweener>().offset = new Vector2(500, 0);
            panel.AddComponent<BoolVisibility>();
        });
        // One frame lets the components start and take their initial shown state before any
        // change.
        Host.Frame();
        var rect = (RectTransform)panel.transform;

        // Hiding slides the panel toward its offset. At 0.1 s x must be strictly between 0 and
        // 500, so the move is not a jump; by 0.25 s it sits on (500, 0) and the object is
        // deactivated.
        binding.Data = false;
        Host.Run(0.1f);
        Assert.InRange(rect.anchoredPosition.x, 1f, 499f);
        Host.Run(0.15f);
        Assert.Equal(new Vector2(500, 0), rect.anchoredPosition);
        Assert.False(panel.activeSelf);

        // Showing reactivates the panel at once, still at the offset, and it then slides back to
        // zero over the same 0.25 s.
        binding.Data = true;
        Assert.True(panel.activeSelf);
        Assert.Equal(new Vector2(500, 0), rect.anchoredPosition);
        Host.Run(0.25f);
        Assert.Equal(Vector2.zero, rect.anchoredPosition);
    }

    [Fact]
    public void RectTweener2SlidesTheWayItsDirectionManagerNamesWithScaledOffsets()
    {
        // At 960×540, with DetectScreenBasedUIScale present, the scaled slide distance is 500
        // units on both axes.
        Screen.SetResolution(960, 540, true);
        TestBinding<int> binding = null;
        RectTransform rect = null;
        Host.LoadScene("Level", () =>
        {
            binding = Add<TestBinding<int>>("Binding");
            var directions = Add<VisibilityScreenAnimatorDirectionManager>("Directions");
            directions.OutDirection = "ToLeft";
            directions.InDirection = "FromTop";
            Add<DetectScreenBasedUIScale>("Scale");
            var panel = new GameObject("Panel", typeof(RectTransform));
            rect = (RectTransform)panel.transform;
            rect.anchoredPosition = new Vector2(10, 20);
            panel.AddComponent<VisibilityRectTweener2>();
            panel.AddComponent<IsEvenIntVisibility>();
        });
        Host.Frame();

        // -3 is not even, so the panel hides by sliding left: x goes from 10 to 10 - 500 = -490
        // while y stays at 20.
        binding.Data = -3;
        Host.Run(0.25f);
        Assert.Equal(new Vector2(-490, 20), rect.anchoredPosition);

        // Showing with FromTop first places the panel 500 above its home position, y = 20 + 500 =
        // 520, and then slides it down to (10, 20).
        binding.Data = 0;
        Assert.Equal(new Vector2(10, 520), rect.anchoredPosition);
        Host.Run(0.1f);
        Assert.InRange(rect.anchoredPosition.y, 20.5f, 519.5f);
        Host.Run(0.15f);
        Assert.Equal(new Vector2(10, 20), rect.anchoredPosition);
    }

    [Fact]
    public void AlphaTweenerFadesTheImageOutAndInAndLeavesItActive()
    {
        TestBinding<bool> binding = null;
        Image image = null;
        Host.LoadScene("Level", () =>
        {
            binding = Add<TestBinding<bool>>("Binding");
            binding.Data = true;
            image = Add<Image>("Icon");
            image.color = new Color(1, 0.5f, 0, 1);
            image.gameObject.AddComponent<VisibilityUiAlphaTweener>();
            image.gameObject.AddComponent<BoolVisibility>();
        });
        Host.Frame();

        // Fading changes only alpha: green stays at 0.5, and the object stays active even at alpha
        // 0.
        binding.Data = false;
        Host.Run(0.1f);
        Assert.InRange(image.color.a, 0.01f, 0.99f);
        Host.Run(0.15f);
        Assert.Equal(0f, image.color.a, 3);
        Assert.Equal(0.5f, image.color.g, 3);
        Assert.True(image.gameObject.activeSelf);

        binding.Data = true;
        Host.Run(0.25f);
        Assert.Equal(1f, image.color.a, 3);

        // A fade reversed after 0.1 s of hiding still ends at full alpha.
        binding.Data = false;
        Host.Run(0.1f);
        binding.Data = true;
        Host.Run(0.3f);
        Assert.Equal(1f, image.color.a, 3);
    }

    [Fact]
    public void FakeTweenerReportsCompletionAfterDelayPlusDurationAndRestartsOnPause()
    {
        TestBinding<bool?> binding = null;
        Pauser pauser = null;
        GameObject panel = null;
        Host.LoadScene("Level", () =>
        {
            binding = Add<TestBinding<bool?>>("Binding");
            binding.Data = true;
            pauser = Add<Pauser>("Pauser");
            panel = new GameObject("Panel");
            // delay is set by reflection inside the load callback, before the component's first
            // frame.
            Host.SetField(panel.AddComponent<FakeVisibilityRectTweener>(), "delay", 0.1f);
            panel.AddComponent<NullableBoolVisibility>();
        });
        Host.Frame();

        // With the 0.1 s delay, the hide has not completed after 0.25 s.
        binding.Data = false;
        Host.Run(0.25f);
        Assert.True(panel.activeSelf);
        // Setting isPaused restarts the wait. Another 0.25 s (0.5 s in total) still leaves the
        // panel active, and it turns off only 0.35 s after the pause.
        pauser.isPaused = true;
        Host.Run(0.25f);
        Assert.True(panel.activeSelf);
        Host.Run(0.1f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ScrollRectAndBarReportBeginDragAndScrollRectAlsoScroll()
    {
        // These components are created without loading a scene.
        var scrollRect = Add<CSScrollRect>("List", typeof(RectTransform));
        var scrollBar = Add<CSScrollBar>("Bar");
        int rectCalls = 0, barCalls = 0;
        scrollRect.onBeginDrag = () => rectCalls++;
        scrollBar.onBeginDrag = () => barCalls++;

        // OnScroll also raises the scroll rect's onBeginDrag, which gives two calls against the
        // bar's one.
        scrollRect.OnBeginDrag(new PointerEventData(null));
        scrollRect.OnScroll(new PointerEventData(null));
        scrollBar.OnBeginDrag(new PointerEventData(null));

        Assert.Equal(2, rectCalls);
        Assert.Equal(1, barCalls);
        // The scroll rect uses its own RectTransform as its viewRect.
        Assert.Same(scrollRect.transform, scrollRect.viewRect);
    }
}
