/*
 * Checks the ExtensionMethods helpers and a few components that use them: number and text
 * formatting, vector and list conversions, 2D array checks, random picks, splitting a hierarchy
 * into passes, mouse movement and drawing, and mesh, line and fill helpers. No Session is built;
 * the constructor resets EngineHost, and since xUnit creates a new instance for each test, each
 * test starts after a reset. Coroutines run on a throwaway host component, and EngineHost time is
 * advanced until they finish.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CyreLor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ExtensionMethodsTests
    {
        /// <summary>
        /// Empty behaviour that gives StartCoroutine a component to run on.
        /// </summary>
        private class Host : MonoBehaviour { }

        public ExtensionMethodsTests()
        {
            EngineHost.Reset();
        }

        /// <summary>
        /// Copies the line's points into an array sized by positionCount, so only the points
        /// actually set are returned.
        /// </summary>
        private static Vector3[] Points(LineRenderer line)
        {
            var points = new Vector3[line.positionCount];
            line.GetPositions(points);
            return points;
        }

        [Fact]
        public void NumberAndTextHelpers()
        {
            // Doubles get comma thousands separators and two decimals (1234567.891 gives
            // "1,234,567.89"); a zero long gives an empty string; a digit string is grouped the
            // same way.
            Assert.Equal("1,234,567.89", 1234567.891.FormatNumeric());
            Assert.Equal("", 0L.FormatNumeric());
            Assert.Equal("12,345", "12345".FormatNumeric());
            // Tags are split on ';' and nested in order, the first outermost.
            Assert.Equal("<color=red><b>x</b></color>", "x".FormatString("color=red;b"));
            // Integer power of ten: 999 gives 2, 1000 gives 3.
            Assert.Equal(2, 999d.GetPow());
            Assert.Equal(3, 1000d.GetPow());
            // Negates only the components whose flag is true.
            Assert.Equal(new Vector3(-1, 2, -3), new Vector3(1, 2, 3).Flip(true, false, true));
            var back = new GameObject("bg").AddComponent<RectTransform>();
            back.sizeDelta = new Vector2(200, 100);
            // With a null camera and a 200 by 100 background, (50, -50) becomes (0.5, -1): each
            // coordinate is divided by half the size, 50/100 and -50/50.
            Assert.Equal(new Vector3(0.5f, -1f, 0), new Vector3(50, -50, 0).ScreenToWorld(null, back));
            // Vector2 gains z = 0; Vector4 loses w.
            Assert.Equal(new Vector3(1, 2, 0), new List<Vector2> { new Vector2(1, 2) }.ToV3()[0]);
            Assert.Equal(new Vector3(1, 2, 3), new List<Vector4> { new Vector4(1, 2, 3, 4) }.ToV3()[0]);
            Assert.Equal(new List<object> { 1, 2 }, new List<int> { 1, 2 }.ToObject());
            var list = new List<int> { 5, 6 };
            // Index 1 gives 6, index 9 is past the end and also gives the last item, 6; an empty
            // list gives the fallback -1.
            Assert.Equal(6, list.Get(1, -1));
            Assert.Equal(6, list.Get(9, -1));
            Assert.Equal(-1, new List<int>().Get(0, -1));
            Assert.True(ExtensionMethods.Array2dEquals(new[,] { { 1, 2 }, { 3, 4 } }, new[,] { { 1, 2 }, { 3, 4 } }));
            Assert.False(ExtensionMethods.Array2dEquals(new[,] { { 1, 2 }, { 3, 4 } }, new[,] { { 1, 2 }, { 3, 5 } }));
            // A null array never counts as equal.
            Assert.False(ExtensionMethods.Array2dEquals(null, new int[1, 1]));
            Assert.True(ExtensionMethods.IsArray2dSymetric(new[,] { { 1, 2, 1 }, { 0, 3, 0 }, { 4, 4, 4 } }));
            // Checks that each row reads the same reversed: {1,2},{2,2} equals its own transpose,
            // yet fails because the row {1,2} does not mirror.
            Assert.False(ExtensionMethods.IsArray2dSymetric(new[,] { { 1, 2 }, { 2, 2 } }));
        }

        [Fact]
        public void RandomPicksAreDistinctMembers()
        {
            var items = new List<string> { "a", "b", "c", "d" };
            // Picks are random, so the checks are repeated to cover several draws.
            for (int run = 0; run < 20; run++)
            {
                var ids = items.GetRandomIds(3);
                Assert.Equal(3, ids.Distinct().Count());
                Assert.All(ids, id => Assert.InRange(id, 0, 3));
                // Asking for 10 of 4 items still covers all four distinct items.
                Assert.Equal(4, items.GetRandomItems(10).Distinct().Count());
                Assert.Contains(items.GetRandomItem(), items);
                Assert.InRange(items.GetRandomIndex(), 0, 3);
            }
        }

        [Fact]
        public void ConverToStructureSplitsTheHierarchyIntoPasses()
        {
            var root = new GameObject("root");
            var structure = root.AddComponent<GameObjectsStructure>();
            GameObject Child(string name, GameObject parent)
            {
                var go = new GameObject(name);
                go.transform.SetParent(parent.transform, true);
                return go;
            }
            var a = Child("a", root);
            var a1 = Child("a1", a);
            var b = Child("b", root);

            // Produces one pass per object in depth-first order (a, a1, b), then an empty fourth
            // pass. It also marks the structure reduced, sets IdModifier to 1, gives all four
            // objects distinct LocalId values and deactivates the root.
            root.ConverToStructure(root.transform);

            Assert.Equal(new[] { "a", "a1", "b" }, structure.childrenObjects.Take(3).Select(pass => pass.Single().name));
            Assert.Empty(structure.childrenObjects[3]);
            Assert.True(structure.isReduced);
            Assert.Equal(1u, root.GetComponent<GORelationships>().IdModifier);
            Assert.Equal(4, new[] { root, a, a1, b }.Select(go => go.GetComponent<LocalId>().id).Distinct().Count());
            Assert.False(root.activeSelf);
            // Unity's == treats destroyed objects as null, and the children are gone only after a
            // frame has run.
            EngineHost.RunFrame();
            Assert.True(a == null && b == null);
        }

        /// <summary>
        /// Two seconds of simulated time is longer than every duration passed in (0.5 s and 0.2 s).
        /// </summary>
        private static void RunToEnd(IEnumerator routine)
        {
            new GameObject("host").AddComponent<Host>().StartCoroutine(routine);
            EngineHost.Run(2f);
        }

        [Fact]
        public void MouseMovesAndDrawsOntoTheTarget()
        {
            var mouse = new GameObject("mouse").AddComponent<Mouse>();
            var target = new Vector3(3, 4, 0);
            // Movement must end exactly on the target, not just near it.
            RunToEnd(mouse.Move(Vector3.zero, target, 0.5f));
            Assert.Equal(target, mouse.transform.position);

            // The chaotic path must also end exactly on its target.
            RunToEnd(mouse.MoveMouseChaotic(Vector3.zero, new Vector3(10, 0, 5), 0.5f));
            Assert.Equal(new Vector3(10, 0, 5), mouse.transform.position);

            // The mouse is set down and the container's line is given one point before drawing;
            // the last point of the newest line must then equal the target.
            mouse.isMouseDown = true;
            mouse.doTrying = true;
            mouse.mouseLinesContainer.GetLine().positionCount = 1;
            mouse.doTrying = false;
            RunToEnd(mouse.Draw(Vector3.zero, target, 0.2f));
            var line = mouse.mouseLinesContainer.lines.Last();
            Assert.Equal(target, Points(line).Last());
        }

        [Fact]
        public void ComponentMeshLineAndFillHelpers()
        {
            var go = new GameObject("go");
            var image = go.Autolink<Image>();
            // A second call returns the component that is already there instead of adding another.
            Assert.Same(image, go.Autolink<Image>());

            var mesh = new GameObject("mesh").AddComponent<MeshRenderer>();
            mesh.transform.SetParent(go.transform, true);
            // Reaches a MeshRenderer on a child object, not only on the object itself.
            go.OffAllMeshes();
            Assert.False(mesh.enabled);
            go.OnAllMeshes();
            Assert.True(mesh.enabled);

            var line = go.AddComponent<LineRenderer>();
            // Closes the shape: three corners give four positions, the last repeating the first at
            // the origin.
            line.DrawPolygon(new List<Vector2> { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1) });
            Assert.Equal(4, line.positionCount);
            Assert.Equal(Vector3.zero, Points(line)[3]);

            var back = new GameObject("back").AddComponent<Image>();
            // The image fill is the part of 2.3 above 2, that is 0.3; the back image fills the
            // remaining 0.7 and takes the first colour, green.
            new Gradient().SetFillingBlock(2.3f, 2, image, back, Color.green, Color.red);
            Assert.Equal(0.3f, image.fillAmount, 3);
            Assert.Equal(0.7f, back.fillAmount, 3);
            Assert.Equal(Color.green, back.color);
        }
    }
}
