/*
 * Runs the camera, the timed effects and the small UI scripts through Engine frames and checks
 * what each leaves behind. Effects are timed by running the clock to just short of each one's
 * lifetime and then 0.04 s past it. Hit's printed messages are captured with World.Printed. The
 * pointer handlers are called directly rather than through an event system.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    class Receiver : MonoBehaviour
    {
        public int received;
        void ReceiveBroadcastMessage(string message) => received++;
    }

    [Fact]
    public void CameraFollowsThePlayerInsideItsBoundsAndLook2DFacesThePlayer()
    {
        var player = World.Level(3);
        var camera = GameObject.Find("Main Camera").transform;
        Engine.Frame();
        player.transform.position = new Vector3(2, -8);
        Engine.Frame();
        Assert.Equal(new Vector3(0.2f, -8, -10), camera.position);
        player.transform.position = new Vector3(100, 100);
        Engine.Run(5);
        // After a long pull toward a far point, the camera stops at x 7.7, y 8 in one direction
        // and at x -4.3, y -28.4 in the other. In both cases z stays at -10.
        Assert.Equal(new Vector3(7.7f, 8, -10), camera.position);
        player.transform.position = new Vector3(-100, -100);
        Engine.Run(5);
        Assert.Equal(new Vector3(-4.3f, -28.4f, -10), camera.position);

        var controller = World.Add<CameraController>("CameraController");
        controller.target = player.transform;
        var look = World.Add<Look2D>("Look2D");
        Engine.Frame();
        Assert.Equal(new Vector3(-100, -100, -10), controller.transform.position);
        Assert.Equal(135, look.transform.eulerAngles.z, 0.01f);
    }

    [Fact]
    public void EffectsEndThemselvesAndSmallScriptsDoTheirPart()
    {
        World.Storage();
        // Lifetimes in seconds: 0.3, 1, 1.5 and 3, in rising order, so one clock serves all four.
        var effects = new[] { (typeof(SetQuan), 0.3f), (typeof(SetWenHao), 1f), (typeof(SetJiangLi), 1.5f), (typeof(SetDiePos), 3f) }
            .Select(e => (new GameObject(e.Item1.Name, e.Item1), e.Item2)).ToList();
        var box = World.Add<BoxCollider2D>("box");
        var other = World.Add<BoxCollider2D>("other");
        box.gameObject.AddComponent<SetBox>().obj = other.gameObject;
        var line = World.Add<LineRenderer>("line");
        line.gameObject.AddComponent<PlaneMove>();
        float elapsed = 0;
        foreach (var (effect, seconds) in effects)
        {
            // Runs only the time left until this effect's deadline. For example, after the first
            // effect elapsed is 0.34, so the second runs 1 - 0.34 = 0.66 s and then 0.04 s more.
            Engine.Run(seconds - elapsed);
            Assert.True(effect != null);
            Engine.Run(0.04f);
            Assert.True(effect == null);
            elapsed = seconds + 0.04f;
            // By 1.04 s, SetBox has turned off both its own collider and the one it was given.
            if (seconds == 1f) Assert.False(box.enabled || other.enabled);
        }
        // Expects PlaneMove to add 0.001 to the arrow1 texture offset for every 0.02 s step.
        // Elapsed ends at 3.04, which is 152 steps, giving 0.152.
        Assert.Equal(0.001f * Math.Round(elapsed / 0.02f), line.material.GetTextureOffset("arrow1").x, 0.0001f);

        var dress = World.Add<SetEnemyHuanZhuang>("SetEnemyHuanZhuang");
        dress.sprites = Enumerable.Range(0, 5).Select(i => World.Add<SpriteRenderer>("part" + i)).ToArray();
        dress.Eenemysprotes = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
        Engine.Frame();
        // Each of the five renderers should get the sprite at the same index.
        Assert.Equal(dress.Eenemysprotes, dress.sprites.Select(s => s.sprite));

        World.Add<Hit>("Hit");
        // Hit reports no contact while nothing is there. A wall tagged qiang at (0, 5) still gives
        // no second message; only after the wall is retagged Map does the detection message
        // appear.
        Assert.Contains("没有碰撞任何对象", World.Printed(Engine.Frame));
        var wall = World.Tagged("qiang", new Vector3(0, 5));
        Assert.DoesNotContain("检测到其他对象", World.Printed(Engine.Frame));
        wall.tag = "Map";
        Assert.Contains("检测到其他对象", World.Printed(Engine.Frame));

        var message = World.Add<SetMessage>("SetMessage");
        var receiver = World.Add<Receiver>("receiver");
        receiver.transform.SetParent(message.transform);
        // The receiver is a child, so it gets the broadcast only through the subtree. It counts
        // exactly one ReceiveBroadcastMessage call.
        message.OnSet();
        Assert.Equal(1, receiver.received);

        var listener = new GameObject("ButtonListener", typeof(RectTransform), typeof(Image)).AddComponent<ButtonListener>();
        (listener.imageYell, listener.imageBuell) = (new Sprite(), new Sprite());
        listener.obj = new[] { World.Add<Image>("a").gameObject, World.Add<Image>("b").gameObject };
        var bnt = new GameObject("UIBnt", typeof(RectTransform)).AddComponent<UIBnt>();
        // Both button scripts should shrink their RectTransform by (-10, -20) on pointer down and
        // return it to zero on pointer up.
        foreach (var button in new MonoBehaviour[] { listener, bnt })
        {
            var size = button.GetComponent<RectTransform>();
            ((IPointerDownHandler)button).OnPointerDown(new PointerEventData());
            Assert.Equal((-10f, -20f), (size.sizeDelta.x, size.sizeDelta.y));
            ((IPointerUpHandler)button).OnPointerUp(new PointerEventData());
            Assert.Equal((0f, 0f), (size.sizeDelta.x, size.sizeDelta.y));
        }
        // After a press, ButtonListener shows imageYell on its own Image and imageBuell on every
        // object in obj.
        Assert.Same(listener.imageYell, listener.GetComponent<Image>().sprite);
        Assert.All(listener.obj, o => Assert.Same(listener.imageBuell, o.GetComponent<Image>().sprite));
    }
}
