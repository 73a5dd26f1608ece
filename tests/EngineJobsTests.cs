using System.Reflection;
using SolreTec.Common.Test;
using SolreTec.ObjectPool;
using SolreTec.RocketGame._SRC.PilotCommon.Components;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // First-commit components on the engine stand-in's frame loop.
    public class EngineJobsTests
    {
        /// <summary>
        /// Does what the Inspector would do for a private serialized field; if the name matches no
        /// private instance field, GetField returns null and SetValue throws
        /// NullReferenceException.
        /// </summary>
        private static void SetSerialized(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void TestObjectPanelTogglesEachTestObjectWithItsButton()
        {
            World.Reset();
            var service = new GameObject("TestPanel").AddComponent<TestActiveObjectsService>();
            // The service already has a child button, because the test adds none; passing true
            // also finds it while it is inactive.
            var prototype = service.GetComponentInChildren<Button>(true);
            new GameObject("Label").AddComponent<TMP_Text>().transform.SetParent(prototype.transform, false);
            // Once the prototype is inactive, the GetComponentInChildren<Button>() below, without
            // true, can only return a button the service made.
            prototype.gameObject.SetActive(false);
            var lamp = new GameObject("Lamp");
            lamp.AddComponent<TestActiveObject>();

            EngineLoop.Step(0.02f);

            var button = service.GetComponentInChildren<Button>();
            Assert.NotSame(prototype, button);
            // The label reads the object's name, '=', and its activeSelf.
            Assert.Equal("Lamp=True", button.GetComponentInChildren<TMP_Text>().text);
            // Invoking onClick directly skips Button.OnPointerClick's interactable check.
            button.onClick.Invoke();
            Assert.False(lamp.activeSelf);
            Assert.Equal("Lamp=False", button.GetComponentInChildren<TMP_Text>().text);
            // The prototype's label is still empty, so the text was written to the clone only.
            Assert.Equal("", prototype.GetComponentInChildren<TMP_Text>(true).text);

            var second = new GameObject("SecondPanel").AddComponent<TestActiveObjectsService>();
            EngineLoop.Step(0.02f);
            // The second service is gone after its first frame; == null uses Unity's equality,
            // which is true for destroyed objects.
            Assert.True(second == null);
            Assert.Same(service, TestActiveObjectsService.Instance);
            Object.DestroyImmediate(service.gameObject);
            Assert.Null(TestActiveObjectsService.Instance);
        }

        [Fact]
        public void PoolRentsClonesOfThePrefabAndReusesReturnedOnes()
        {
            var parent = new GameObject("Coins").transform;
            var prefab = new GameObject("Coin").AddComponent<SpriteRenderer>();
            // A half-grey colour, unlike the default white, shows that the clone copies the
            // prefab's colour.
            prefab.color = Color.white * 0.5f;
            var pool = new GameObjectPool<SpriteRenderer>(prefab, parent);

            var coin = pool.Rent();
            Assert.NotSame(prefab, coin);
            Assert.Same(parent, coin.transform.parent);
            Assert.Equal(prefab.color, coin.color);
            pool.Return(coin);
            Assert.False(coin.gameObject.activeSelf);
            // After a Return, the next Rent gives back the same instance and makes it active
            // again; with none returned, Rent clones a new one.
            Assert.Same(coin, pool.Rent());
            Assert.True(coin.gameObject.activeSelf);
            Assert.NotSame(coin, pool.Rent());

            var other = new GameObject("Gem").AddComponent<SpriteRenderer>();
            // The factory picks a prefab by key: "coin" gets prefab, any other key gets other.
            var byKey = new PoolObjectList<string, SpriteRenderer>(parent, key => key == "coin" ? prefab : other);
            var gem = byKey.Rent("gem", coin.transform);
            Assert.Equal("Gem(Clone)", gem.name);
            Assert.Same(coin.transform, gem.transform.parent);
            byKey.Return("gem", gem);
            // A rent without a parent moves the reused object back under the pool's parent.
            Assert.Same(gem, byKey.Rent("gem"));
            Assert.Same(parent, gem.transform.parent);
        }

        [Fact]
        public void TransformCopierFollowsItsTargetAndCapsTheScale()
        {
            var target = new GameObject("Rocket").transform;
            target.position = new Vector3(3f, 4f, 0f);
            target.localScale = new Vector3(2f, 0.5f, 1f);
            var copier = new GameObject("Shadow").AddComponent<TransformCopier>();
            SetSerialized(copier, "_target", target);

            EngineLoop.Step(0.02f);
            Assert.Equal(new Vector3(3f, 4f, 0f), copier.transform.position);
            // Position is copied as it is; for scale, the 2 on x becomes 1 while 0.5 and 1 are
            // kept.
            Assert.Equal(new Vector3(1f, 0.5f, 1f), copier.transform.localScale);

            target.position = new Vector3(-1f, 2f, 5f);
            EngineLoop.Step(0.02f);
            Assert.Equal(new Vector3(-1f, 2f, 5f), copier.transform.position);
        }
    }
}
