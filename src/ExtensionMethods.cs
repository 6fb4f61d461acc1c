/*
 * Static extension helpers used across the game: rich-text and number formatting, vector and list
 * conversions, null and emptiness checks, random picks, hierarchy conversion, and coroutines that
 * move or draw with a Mouse. The random helpers build on one another: GetRandomItems gathers
 * indexes from GetRandomIds, which draws each one from a shrinking list of unused indexes through
 * the List<int> overload of GetRandomItem. ConverToStructure tags a hierarchy with ids through
 * ApplyLocalIds and AddIdModifierToGO, then walks it with ConvertChildTreeToGOList.
 * MoveMouseChaotic splits a path into segments and runs Mover on each in turn, so both write to
 * the same Mouse line container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace CyreLor
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Every digit placeholder is optional, digits are grouped by threes, and at most two
        /// decimals are kept, rounded. Under the invariant culture used by the FormatNumeric
        /// overloads, 1234567.891 gives "1,234,567.89".
        /// </summary>
        public const String NumericFormat = "###,###,###,###,###,###,###,###,###,###.##";

        /// <summary>
        /// Wraps the text in rich-text tags. "color=red;b" gives
        /// &lt;color=red&gt;&lt;b&gt;text&lt;/b&gt;&lt;/color&gt;: opening tags come in list order
        /// and closing tags in reverse order, so the tags nest.
        /// </summary>
        public static String FormatString(this string str, string format)
        {
            string start = "";
            var formats = format.Split(';');
            foreach (var f in formats)
            {
                start += string.Format("<{0}>", f);
            }

            string end = "";
            for (int i = formats.Length - 1; i >= 0; i--)
            {
                // Only the part before '=' goes into a closing tag, so "color=red" closes as
                // </color>. A format with no '=' closes with its whole text.
                end += "</" + formats[i].Split('=')[0] + ">";
            }

            return start + str + end;
        }
        
        public static int GetPow(this double value)
        {
            // Truncates the base-10 logarithm toward zero, which gives the power of ten of the
            // leading digit for values of 1 and up. For example, 12345 gives 4.09, so 4, and 999
            // gives 2.
            return (int) Math.Log10(value);
        }
        
        public static float Clamp01(float value)
        {
            return Mathf.Clamp(value, 0, 1f);
        }
        
        
        public static string FormatNumeric(this long num)
        {
            return num.ToString(NumericFormat, CultureInfo.InvariantCulture);
        }
        
        public static string FormatNumeric(this double num)
        {
            return num.ToString(NumericFormat, CultureInfo.InvariantCulture);
        }
        
        public static string FormatNumeric(this int num)
        {
            return num.ToString(NumericFormat, CultureInfo.InvariantCulture);
        }
        
        public static string FormatNumeric(this string text)
        {
            // Convert.ToInt32 parses the text as a whole number in the current culture. Text that
            // is not an integer in Int32 range throws, and a null string converts to 0.
            return Convert.ToInt32(text).ToString(NumericFormat, CultureInfo.InvariantCulture);
        }

        public static List<Vector3> ToV3(this List<Vector2> list2)
        {
            var result = new List<Vector3>();
            foreach (var value in list2)
            {
                // The implicit Vector2-to-Vector3 conversion sets z to 0.
                result.Add(value);
            }

            return result;
        }
        
        public static List<Vector3> ToV3(this List<Vector4> list4)
        {
            var result = new List<Vector3>();
            foreach (var value in list4)
            {
                // w is dropped; To3 does the same for a single vector.
                result.Add(new Vector3(value.x, value.y, value.z));
            }

            return result;
        }

        public static Vector3 To3(this Vector4 vector4)
        {
            return new Vector3(vector4.x, vector4.y, vector4.z);
        }
        
        public static List<object> ToObject<T>(this List<T> list)
        {
            var result = new List<object>();
            foreach (var value in list)
            {
                // Value-type items are boxed as they enter the object list.
                result.Add(value);
            }

            return result;
        }

        /// <summary>
        /// With no background, projects just past the near clip plane. With one, it maps x and y
        /// to their fraction of the background's half-size, from -1 to 1 around the centre.
        /// </summary>
        public static Vector3 ScreenToWorld(this Vector3 vec, Camera cam, RectTransform backGround = null)
        {
            if (backGround == null)
            {
                return cam.ScreenToWorldPoint(new Vector3(vec.x, vec.y, cam.nearClipPlane + 0.2f));
            }
            else
            {
                var result = new Vector3(vec.x, vec.y, 0);
                for (int i = 0; i < 2; i++)
                {
                    // Example: a background sized 800 by 600 and vec (200, -150) give (0.5, -0.5,
                    // 0). Points outside the background fall beyond ±1, and z stays 0.
                    result[i] = vec[i] / (backGround.sizeDelta[i] / 2f);
                }

                return result;
            }
        }
        
        public static Vector3 Flip(this Vector3 vec, bool flipX, bool flipY, bool flipZ)
        {
            var flipScale = new Vector3(flipX ? -1 : 1,
                flipY ? -1 : 1,
                flipZ ? -1 : 1);
            // Each flagged axis is multiplied by -1, so (1, 2, 3) with only flipY gives (1, -2,
            // 3).
            return Vector3.Scale(vec, flipScale);
        }

        public static bool IsNullOrEmpty(this string val)
        {
            return val.IsDefault() || val == string.Empty;
        }

        public static bool IsDefault(this string val)
        {
            return val == null;
        }

        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            // The null check comes first, so Count is never read on a null list.
            return list.IsDefault() || list.Count <= 0;
        }

        /// <summary>
        /// Checks for null and equal shape before the identity check, so shapes that differ but
        /// hold the same count are not equal.
        /// </summary>
        public static bool Array2dEquals(int[,] array1, int[,] array2)
        {
            if (array1 == null || array2 == null || array1.GetLength(0) != array2.GetLength(0) || array1.GetLength(1) != array2.GetLength(1))
            {
                return false;
            }
            if (ReferenceEquals(array1, array2))
            {
                return true;
            }

            // Reached only with non-null arrays of equal shape that are distinct objects. Cells
            // are compared in row-major order, and the first mismatch returns false.
            for (int i = 0; i < array1.GetLength(0); ++i)
            {
                for (int j = 0; j < array1.GetLength(1); ++j)
                {
                    if (!array1[i, j].Equals(array2[i, j]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public static bool IsDefault<T>(this List<T> list)
        {
            return list == null;
        }
        
        public static T Get<T>(this List<T> list, int index, T byDefault)
        {
            // An empty list yields byDefault, and byDefault is not used for a non-empty list. An
            // index at or past the end is clamped to the last element, so a 3-item list with index
            // 5 returns list[2].
            if (list.Count <= 0) return byDefault;
            if (list.Count <= index) return list[list.Count - 1];
            return list[index];
        }

        public static void ConverToStructure(this GameObject rootObject, Transform structureRoot, bool isPrefab = false)
        {
            Transform rootTransform = rootObject.transform;
            List<GameObject> gameObjectList = new List<GameObject>();
            // idModifier lives on the GameObjectsStructure of the topmost transform and is
            // incremented before use, so each conversion gets a new value. That component must
            // exist there, and rootObject needs its own GameObjectsStructure as well.
            ++rootTransform.root.gameObject.GetComponent<GameObjectsStructure>().idModifier;
            // rootPrefab is null here, so ApplyLocalIds takes its non-prefab branch for every
            // object under rootObject.
            ApplyLocalIds(null, rootObject, rootTransform.root.gameObject.GetComponent<GameObjectsStructure>().idModifier, isPrefab);
            AddIdModifierToGO(rootTransform.gameObject, rootTransform.root.gameObject.GetComponent<GameObjectsStructure>().idModifier);
            rootObject.GetComponent<GameObjectsStructure>().parentGO = gameObjectList;
            bool found;
            // Each pass takes at most one not-yet-checked object, found depth-first, and appends
            // it as a one-item list to childrenObjects. The pass that finds nothing appends an
            // empty list, sets isReduced and ends the loop.
            do
            {
                gameObjectList = new List<GameObject>();
                bool childrenFound = false;
                found = rootTransform.ConvertChildTreeToGOList(ref childrenFound, ref gameObjectList, rootTransform.root.gameObject.GetComponent<GameObjectsStructure>());
                if (!childrenFound)
                {
                    rootObject.GetComponent<GameObjectsStructure>().isReduced = true;
                }
                rootObject.GetComponent<GameObjectsStructure>().childrenObjects.Add(gameObjectList);
            }
            while (found && !isPrefab || found && isPrefab && rootTransform.childCount > 0);
            for (int index = rootObject.transform.childCount - 1; index >= 0; --index)
            {
                // Object.Destroy takes effect at the end of the frame. After that, rootObject
                // keeps no child objects, and the next line deactivates rootObject itself.
                UnityEngine.Object.Destroy(rootObject.transform.GetChild(index).gameObject);
            }
            rootObject.SetActive(false);
        }

        public static bool ConvertChildTreeToGOList(this Transform rootTransform, 
            ref bool childrenFound, 
            ref List<GameObject> listOfGameObjects, 
            GameObjectsStructure structure)
        {
            bool found = false;
            // Depth-first search for the first child not yet in checkingTable. An unchecked child
            // is taken, recorded and deactivated, and the search stops. A checked child is
            // searched into instead, so parents are taken before their children, one object per
            // call.
            for (int index = 0; index < rootTransform.childCount; ++index)
            {
                if (!structure.checkingTable.CheckTransform(rootTransform.GetChild(index)))
                {
                    listOfGameObjects.Add(rootTransform.GetChild(index).gameObject);
                    childrenFound = true;
                    structure.checkingTable.AddChecked(rootTransform.GetChild(index));
                    rootTransform.GetChild(index).gameObject.SetActive(false);
                    found = true;
                    break;
                }
                found = rootTransform.GetChild(index).ConvertChildTreeToGOList(ref childrenFound, ref listOfGameObjects, structure);
                if (found)
                    break;
            }
            return found;
        }

        public static void ApplyLocalIds(GameObject rootPrefab,
            GameObject rootObject,
            int idModifier,
            bool isPrefab = false)
        {
            // Adds a LocalId when the object has none, then sets its id; the recursion below
            // covers every object in the subtree.
            if (rootObject.GetComponent<LocalId>() == null)
            {
                rootObject.AddComponent<LocalId>();
            }
            // The prefab branch needs both a rootPrefab and isPrefab. Otherwise idModifier goes in
            // the second argument, cast to uint.
            if (rootPrefab != null && isPrefab)
            {
                rootObject.GetComponent<LocalId>().ChangeId(rootPrefab.GetComponent<LocalId>().id + idModifier);
            }
            else
            {
                rootObject.GetComponent<LocalId>().ChangeId(null, (uint)idModifier);
            }
            for (int index = 0; index < rootObject.transform.childCount; ++index)
            {
                ApplyLocalIds(rootPrefab, rootObject.transform.GetChild(index).gameObject, idModifier, isPrefab);
            }
        }

        public static void AddIdModifierToGO(GameObject go, int idMod)
        {
            // Adds GORelationships when the object has none, then stores the modifier on it as a
            // uint.
            if (go.GetComponent<GORelationships>() == null)
            {
                go.AddComponent<GORelationships>();
            }
            go.GetComponent<GORelationships>().IdModifier = (uint)idMod;
        }

        public static bool IsArray2dSymetric(int[,] colliderAreaArray)
        {
            int[,] dest = new int[colliderAreaArray.GetLength(0), colliderAreaArray.GetLength(0)];
            for (int row = 0; row < colliderAreaArray.GetLength(0); ++row)
            {
                Array.Copy(colliderAreaArray, row * colliderAreaArray.GetLength(1), dest, row * colliderAreaArray.GetLength(0), colliderAreaArray.GetLength(0));
                for (int column = 0; column < colliderAreaArray.GetLength(1) / 2; ++column)
                {
                    dest[row, column] = colliderAreaArray[row, colliderAreaArray.GetLength(1) - 1 - column];
                    dest[row, colliderAreaArray.GetLength(1) - 1 - column] = colliderAreaArray[row, column];
                }
                for (int column = 0; column < dest.GetLength(0); ++column)
                {
                    if (dest[row, column] != colliderAreaArray[row, column])
                        return false;
                }
            }
            return true;
        }

        public static bool Is(this GameObject go, out SMCHealth health)
        {
            // GetComponent gives null when the component is absent, so the result mirrors whether
            // health was found; health is null when false is returned.
            health = go.GetComponent<SMCHealth>();
            return health != null;
        }

        public static void Repeat(this int count, Action action)
        {
            // Wraps the index-free action so both overloads share one loop.
            count.Repeat(_ => action());
        }

        public static void Repeat(this int count, Action<int> action)
        {
            // Runs action with 0 through count - 1, so 3.Repeat(f) calls f(0), f(1) and f(2). A
            // count of zero or less runs nothing.
            for (var i = 0; i < count; ++i)
            {
                action(i);
            }
        }

        public static Vector3 GetLocal(this Vector3 position, Transform parent)
        {
            // InverseTransformPoint applies the parent's position, rotation and scale, so
            // GetGlobal with the same parent undoes it.
            return parent.InverseTransformPoint(position);
        }

        public static Vector3 GetGlobal(this Vector3 position, Transform parent)
        {
            return parent.TransformPoint(position);
        }
        
        public static void DrawPolygon(this LineRenderer renderer, List<Vector2> points)
        {
            renderer.DrawPolygon(points.ToV3());
        }
        
        public static void DrawPolygon(this LineRenderer renderer, List<Vector3> points)
        {
            // One extra slot closes the outline: three points give four positions, the fourth a
            // copy of points[0]. The list must hold at least one point.
            renderer.positionCount = points.Count + 1;
            for (int i = 0; i < points.Count; i++)
            {
                renderer.SetPosition(i, points[i]);
            }
            
            renderer.SetPosition(points.Count, points[0]);
        }

        public static bool Is<T>(this GameObject go, out T component) where T : class 
        {
            // The class constraint lets the as cast work for any reference type, interfaces
            // included. When no component matches, component is null and false is returned.
            component = go.GetComponent(typeof(T)) as T;
            return component != null;
        }

        public static List<T> GetRandomItems<T>(this List<T> items, int howMuch, bool byValue = false)
        {
            // The picked indexes are discarded.
            return items.GetRandomItems(howMuch, out _, byValue);
        }

        public static List<T> GetRandomItems<T>(this List<T> items, int howMuch, out List<int> ids, bool byValue = false)
        {
            List<T> result = new List<T>();
            ids = new List<int>();
            // ids[k] is the source index of result[k].
            foreach (var id in items.GetRandomIds(howMuch, byValue))
            {
                ids.Add(id);
                result.Add(items[id]);
            }

            return result;
        }

        /// <summary>
        /// Draws without repeats: up to howMuch distinct indexes, fewer if the list is shorter.
        /// byValue is passed on to GetRandomItem.
        /// </summary>
        public static List<int> GetRandomIds<T>(this List<T> items, int howMuch, bool byValue = false)
        {
            List<int> result = new List<int>();
            List<int> notUsedIndexes = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                notUsedIndexes.Add(i);
            }

            // Capped at the list length, so asking for 10 indexes from 4 items returns 4.
            var length = Mathf.Min(items.Count, howMuch);
            for (int i = 0; i < length; i++)
            {
                // notUsedIndexes is a List<int>, so the non-generic GetRandomItem overload is
                // chosen; with byValue it weighs each unused index by its own number. Removing the
                // picked value removes exactly that index, because the values are unique.
                var id = notUsedIndexes.GetRandomItem(byValue);
                notUsedIndexes.Remove(id);
                result.Add(id);
            }

            return result;
        }

        public static int GetRandomIndex<T>(this List<T> items, bool byValue = false)
        {
            // Takes the single drawn index. The list must be non-empty, or indexing the empty
            // result throws.
            return items.GetRandomIds(1, byValue)[0];
        }

        public static T GetRandomItem<T>(this List<T> items, bool byValue = false)
        {
            return items[items.GetRandomIndex(byValue)];
        }

        /// <summary>
        /// Picks one member of the list; byValue weighs each member by its value.
        /// </summary>
        public static int GetRandomItem(this List<int> items, bool byValue = false)
        {
            if (byValue)
            {
                // Negative entries count as zero weight. Example: [0, 1, 2] totals 3, and
                // Random.value 0.5 gives pick 1. Subtracting 0 leaves 1, subtracting 1 leaves 0,
                // and subtracting 2 drops below zero, so 2 is returned.
                long total = items.Sum(x => (long)Math.Max(x, 0));
                if (total > 0)
                {
                    long pick = (long)(Random.value * total);
                    foreach (var item in items)
                    {
                        pick -= Math.Max(item, 0);
                        if (pick < 0)
                            return item;
                    }
                }
            }

            // Reached in three cases: without byValue, when no weight is positive, or when
            // Random.value is exactly 1 and the loop ends without a pick. The draw here is uniform
            // and needs a non-empty list.
            return items[Random.Range(0, items.Count)];
        }

        public static T GetAtRandom<T>(this List<T> items)
        {
            // The int Random.Range excludes its upper bound, so any index from 0 to Count - 1 can
            // come up. With an empty list, index 0 is out of range.
            return items[Random.Range(0, items.Count)];
        }

        public static bool _50x50()
        {
            return Random.value < 0.5f;
        }

        /// <summary>
        /// From 0 to max, max excluded; symmetric draws from -max to max.
        /// </summary>
        public static int GetRnd(this int max, bool symmetric = false)
        {
            // Example: 5.GetRnd(true) gives a value from -5 to 4.
            return Random.Range(symmetric ? -max : 0, max);
        }

        public static float GetRndF(float max)
        {
            // The float Random.Range includes both ends.
            return Random.Range(0f, max);
        }

        public static void ConverToStructure(this GameObject rootObject, GameObject structureRoot, bool isPrefab = false)
        {
            rootObject.ConverToStructure(structureRoot.transform, isPrefab);
        }

        public static T Autolink<T>(this GameObject go) where T: Component
        {
            T component;
            // Returns the existing component when there is one, so repeated calls give back the
            // same component instead of adding more.
            if (go.TryGetComponent<T>(out component)) 
            {
                return component;
            }
            else
            {
                component = go.AddComponent<T>();
            }   
            return component;
        }

        public static void OffAllMeshes(this GameObject go)
        {
            // GetComponentsInChildren without includeInactive skips inactive objects, so those
            // keep their current state. Particles are stopped and cleared at once, and trails are
            // wiped before emission stops, so nothing lingers on screen.
            var meshes = go.GetComponentsInChildren<MeshRenderer>();
            foreach (var item in meshes)
            {
                item.enabled = false;
            }

            var particles = go.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particles)
            {
                item.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            }

            var trails = go.GetComponentsInChildren<TrailRenderer>();
            foreach (var item in trails)
            {
                item.Clear();
                item.emitting = false;
            }
        }

        public static void OnAllMeshes(this GameObject go)
        {
            // Mirrors OffAllMeshes, except that trails are not cleared and Play(true) also starts
            // child particle systems.
            var meshes = go.GetComponentsInChildren<MeshRenderer>();
            foreach (var item in meshes)
            {
                item.enabled = true;
            }

            var particles = go.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particles)
            {
                item.Play(true);
            }

            var trails = go.GetComponentsInChildren<TrailRenderer>();
            foreach (var item in trails)
            {
                item.emitting = true;
            }
        }

        public static void Kill(this ConstService serv)
        {
            // Does nothing when the service holds no value.
            if (serv.Value != null)
            {
                serv.Value.Kill();
            }
        }

        public static IEnumerator Draw(this Mouse mouse, Vector3 start, Vector3 target, float time, float delay = 0f, bool isLocal = false)
        {
            // Draw and Move both go through Mover; the only difference is isDraw.
            return mouse.Mover(start, target, time, delay, isLocal, true);
        }

        public static IEnumerator Move(this Mouse mouse, Vector3 start, Vector3 target, float time, float delay = 0f, bool isLocal = false)
        {
            return mouse.Mover(start, target, time, delay, isLocal);
        }

        public static IEnumerator Mover(this Mouse mouse, Vector3 start, Vector3 target, float time, float delay = 0f, bool isLocal = false, bool isDraw = false)
        {
            // delta accumulates frame time before the check. With time 0.5 and 0.1 s frames,
            // progress runs 0.2, 0.4 and so on, and the loop exits on the frame it reaches 1. The
            // closing step then puts the mouse or line exactly at target.
            float delta = 0f;
            while (true)
            {
                delta += Time.deltaTime;
                float progress = delta / time;

                if (progress >= 1)
                {
                    break;
                }

                Vector3 result = Vector3.Lerp(start, target, progress);
                // Move mode sets the transform. Draw mode leaves the transform alone and writes
                // into the container's lines only while the mouse is down.
                if (!isDraw)
                {
                    if (isLocal)
                    {
                        mouse.SetLocalPosition(result);
                    }
                    else
                    {
                        mouse.SetPosition(result);
                    }
                }
                else
                {
                    if (mouse.isMouseDown)
                    {
                        // With doTrying set, a fresh two-point line is taken from the container at
                        // the current point; otherwise the most recent line is extended.
                        if (mouse.doTrying)
                        {
                            var line = mouse.mouseLinesContainer.GetLine();
                            line.positionCount = 2;
                            line.SetPosition(0, result);
                            line.SetPosition(1, result);
                        }
                        else
                        {
                            var line = mouse.mouseLinesContainer.lines[mouse.mouseLinesContainer.lines.Count - 1];
                            // The array has one slot past positionCount. Both the last existing
                            // point and that extra slot receive the current point.
                            var positions = new Vector3[line.positionCount + 1];
                            line.GetPositions(positions);
                            positions[line.positionCount - 1] = result;
                            positions[line.positionCount] = result;
                            line.SetPositions(positions);
                        }
                    }
                }

                yield return null;
            }

            if (!isDraw)
            {
                if (isLocal)
                {
                    mouse.SetLocalPosition(target);
                }
                else
                {
                    mouse.SetPosition(target);
                }
            }
            else
            {
                // This closing write to the last line runs whatever isMouseDown is, so the
                // container must hold at least one line.
                var line = mouse.mouseLinesContainer.lines[mouse.mouseLinesContainer.lines.Count - 1];
                var positions = new Vector3[line.positionCount + 1];
                line.GetPositions(positions);
                positions[line.positionCount - 1] = target;
                positions[line.positionCount] = target;
                line.SetPositions(positions);
            }

            yield return null;
        }

        public static void SetLocalPosition(this Mouse mouse, Vector3 position)
        {
            mouse.transform.localPosition = position;
        }

        public static void SetPosition(this Mouse mouse, Vector3 position)
        {
            mouse.transform.position = position;
        }

        /// <summary>
        /// Splits the path into 6 to 13 steps and nudges some of them sideways at random, up to
        /// ±4.5. Index steps - 1 is never chosen, so the last step always lands exactly on the
        /// target.
        /// </summary>
        public static IEnumerator MoveMouseChaotic(this Mouse mouse, Vector3 start, Vector3 target, float time, float delay = 0f, bool isLocal = false, bool isDraw = false)
        {
            Vector3 direction = target - start;
            // The offset axis is perpendicular to both the path and world up. A path along up
            // gives a zero cross product, so back is used instead.
            Vector3 dif = Vector3.Cross(direction, Vector3.up).normalized;

            if (dif == Vector3.zero)
            {
                dif = Vector3.back;
            }
            int steps = UnityEngine.Random.Range (6, 14);

            var difs = new List<Vector3>();
            for (int i = 0; i < steps; i++)
            {
                difs.Add(dif * UnityEngine.Random.Range (-4.5f, 4.5f));
                // Each new axis is the cross of the path with the previous axis, so successive
                // offsets turn about the path instead of all pointing one way.
                dif = Vector3.Cross(direction, dif).normalized;
            }

            List<Vector3> fullList = new List<Vector3>();
            for (int i = 0; i < steps; i++)
            {
                // Waypoints are relative to start. With 8 steps, waypoint i is (i + 1)/8 of
                // direction, and the last one equals direction.
                fullList.Add((direction / steps) * (i + 1));
            }

            var used = new List<int>();
            for (int p = 0; p < steps; p++)
            {
                // A repeated index is skipped, so fewer than steps waypoints may be moved. Offsets
                // are paired with the loop counter p, not with the chosen index.
                var f = UnityEngine.Random.Range(0, steps - 1);
                if (used.Contains(f)) continue;
                used.Add(f);

                fullList[f] += difs[p];
            }


            Vector3 curPos = start;

            // Each segment gets an equal share of time: 2 seconds over 8 steps is 0.25 s per
            // segment.
            float timer = time / steps;
            for (int i = 0; i < steps; i++) 
            {
                var target2 = fullList[i];

                if (mouse.isMouseDown)
                {
                    if (mouse.doTrying)
                    {
                        var line = MouseLinesContainer.instance.GetLine();
                        line.positionCount = 2;
                        line.SetPosition(0, curPos);
                        line.SetPosition(1, curPos);
                    }
                    else
                    {
                        var line = mouse.mouseLinesContainer.lines[mouse.mouseLinesContainer.lines.Count - 1];
                        var positions = new Vector3[line.positionCount + 1];
                        line.GetPositions(positions);
                        positions[line.positionCount - 1] = target2 + start;
                        positions[line.positionCount] = target2 + start;
                        line.SetPositions(positions);
                    }
                }

                // Yielding the nested IEnumerator makes Unity run Mover to its end before the next
                // segment starts; curPos then moves to the waypoint just reached.
                yield return mouse.Mover(curPos, target2 + start, timer, 0.01f, isLocal, isDraw);
                curPos = target2 + start;
            }

            yield return null;
        }

        public static void SetFillingBlock(this Gradient gradient, float value, int id, Image image, Image imageBack, Color filledColor, Color emptyColor)
        {
            // id selects this block's share of value. With value 2.3, blocks 0 and 1 fill fully,
            // block 2 fills to 0.3 and block 3 stays empty. The back image fills the rest of the
            // block, and its colour reaches filledColor once value is 1 or more.
            float local = Mathf.Clamp01(value - id);

            image.fillAmount = local;

            imageBack.fillAmount = 1f - local;
            imageBack.color = Color.Lerp(emptyColor, filledColor, Mathf.Clamp01(value));
            image.color = gradient.Evaluate(value);
        }
    }
}
