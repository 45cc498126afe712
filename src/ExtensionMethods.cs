/*
 * Static extension helpers for Unity hierarchies and components, per-axis Vector2 and Vector3
 * edits, reflection on non-public instance members, list conversions, millisecond timestamps, and
 * comma-separated string parsing. Most methods stand alone. The parent checks recurse up the
 * hierarchy through GetParent and GetParentGameObject. GetNodePath and ArrayToString keep working
 * state in the static fields nodePath and stringBuilder and reset it on every call. The axis
 * helpers share one pattern: a switch on Axis rebuilds the vector with one component changed, and
 * any other value is logged through Debugx and the input is returned unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System;
using System.Globalization;
using UnityEngine;
using ZendaRa;
public static class ExtensionMethods
{

    /// <summary>
    /// transform重置
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="space">空间坐标/本地空间坐标</param>
    public static void ResetTransform(this Transform trans, Space space)
    {
        // World resets world position and rotation, but Unity only lets scale be set locally, so
        // both branches reset localScale.
        if (space == Space.World)
        {
            trans.position = Vector3.zero;
            trans.rotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }
        else if (space == Space.Self)
        {
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }

    }


    // 查找所有transform下的子物体（包含嵌套深层子物体）
    public static Transform FindDeepChild(this Transform trans, string childName)
    {
        Transform resultTrans = null;
        // Transform.Find only checks direct children or a slash-separated path. If that fails, the
        // search recurses depth-first through the children in sibling order and returns the first
        // hit. A deeper match in an earlier branch therefore beats a shallower one in a later
        // branch: under A with children B and C, an X below one of B's children is returned before
        // C's direct child X.
        resultTrans = trans.Find(childName);
        if (resultTrans == null)
        {
            foreach (Transform child in trans)
            {
                resultTrans = FindDeepChild(child, childName);
                if (resultTrans != null)
                    return resultTrans;
            }
        }
        return resultTrans;
    }
    /// <summary>
    /// 获得某个物体在其父类下的索引（从0开始算起)
    /// 使用场景： 对话框式(X/Y) 这里的x = GetIndexInParent
    /// </summary>
    /// <param name="me"></param>
    /// <returns></returns> 
    public static int GetIndexInParent(this Transform me)
    {
        // Scans the parent's children linearly; a root transform has no parent, so it logs an
        // error and returns -1.
        Transform father = me.parent;
        if (father != null)
        {
            for (int i = 0; i < father.childCount; i++)
            {
                if (father.GetChild(i) == me)
                {
                    return i;
                }
            }
        }
        ZendaRa.Debugx.LogError("找不到指定的Transform");
        return -1;
    }
    /// <summary>
    /// Accumulator for GetNodePath's recursion; it is empty between calls because GetNodePath
    /// clears it before returning.
    /// </summary>
    private static string nodePath = string.Empty;
    /// <summary>
    /// Builder reused by ArrayToString, which clears it at the start of each call instead of
    /// allocating a new one.
    /// </summary>
    private static StringBuilder stringBuilder = new StringBuilder();
    /// <summary>
    /// 获取某个物体在父类下方物体的个数
    /// 比如编辑器下  我们要获得index 为0 的物体
    /// 通过调用返回 2
    /// 就代表了目前有3个物体(包括目标物体)
    ///-物体Index0
    ///-物体Index1
    ///-物体Index2
    /// </summary>
    /// <param name="me"></param>
    /// <returns></returns>
    public static int GetMyBrotherCountBelowMe(this Transform me)
    {

        // Counts the siblings after this one: with three children, index 0 gives 3 - 1 - 0 = 2 and
        // the last child gives 0.
        Transform father = me.parent;
        int index = 0;
        for (int i = 0; i < father.childCount; i++)

        {
            if (father.GetChild(i) == me)
            {
                index = i;
                break;
            }
        }

        return father.childCount - 1 - index;

    }
    /// <summary>
    /// 检测是否存在某个组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="trans"></param>
    /// <returns></returns>
    public static bool HasComponent<T>(this Transform trans)
    {
        // GetComponents with a Type returns every component assignable to T; T has no constraint,
        // so an interface type also works.
        return trans.GetComponents(typeof(T)).Length > 0;
    }
    // 获得gamebject的父对象 
    public static Transform GetParent(this GameObject gameObject)
    {
        return gameObject.transform.parent;
    }
    /// <summary>
    /// Walks every ancestor, not only the direct parent, comparing names case-sensitively; reaching
    /// the root without a match returns false.
    /// </summary>
    public static bool HasParent(this Transform child, string ParentName)
    {
        if (child.parent == null)
        {
            return false;
        }
        else if (child.parent.name.Equals(ParentName))
        {
            return true;
        }

        return HasParent(child.parent, ParentName);
    }
    public static string GetNodePath(this Transform trans)
    {
        // Each recursion level prepends its own name while climbing toward the root. Called on
        // Button under Root/Panel, nodePath becomes Button, then Panel/Button, then
        // Root/Panel/Button. At the root the result is copied out and the field is cleared, so the
        // next call starts empty.
        if (nodePath == string.Empty)
        {
            nodePath = trans.name;
        }
        else
        {
            nodePath = trans.name + "/" + nodePath;
        }

        if (trans.parent != null)
        {
            return GetNodePath(trans.parent);
        }

        string tempPath = nodePath;
        nodePath = string.Empty;
        return tempPath;
    }

    /// <summary>
    /// Same upward search as the Transform overload; GetParentGameObject is only reached after
    /// GetParent has returned a non-null parent.
    /// </summary>
    public static bool HasParent(this GameObject child, string ParentName)
    {
        if (child.GetParent() == null)
        {
            return false;
        }
        else if (child.GetParent().name.Equals(ParentName))
        {
            return true;
        }

        return HasParent(child.GetParentGameObject(), ParentName);
    }
    /// <summary>
    /// Compares each ancestor's tag string in turn, stopping at the first match or at the root.
    /// </summary>
    public static bool HasParentWithTag(this GameObject child, string Tag)
    {
        if (child.GetParent() == null)
        {
            return false;
        }
        else if (child.GetParent().tag.Equals(Tag))
        {
            return true;
        }

        return HasParentWithTag(child.GetParentGameObject(), Tag);
    }
    // 获得gamebject的父对象 
    public static GameObject GetParentGameObject(this GameObject gameObject)
    {
        // Reads parent.gameObject directly; the recursive checks above only call this after
        // confirming that a parent exists.
        return gameObject.transform.parent.gameObject;
    }
    /// <summary>
    /// 检测是否存在某个组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="trans"></param>
    /// <returns></returns>
    public static bool HasComponent<T>(this GameObject trans)
    {
        return trans.GetComponents(typeof(T)).Length > 0;
    }
    /// <summary>
    /// 添加单个组件(禁止叠加组件)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="gameObject"></param>
    /// <returns></returns>
    public static T AddSingleComponent<T>(this GameObject gameObject) where T : Component
    {
        // Returns the first existing T if there is one and otherwise adds one, so repeated calls
        // never stack duplicates.
        if (gameObject.GetComponent<T>() != null)
        {
            return gameObject.GetComponent<T>();
        }
        else
        {
            return gameObject.AddComponent<T>();
        }
    }

    /// <summary>
    /// 三维转换为二维
    /// </summary>
    /// <param name="vector3"></param>
    /// <returns></returns>
    public static Vector2 ToVector2(this Vector3 vector3)
    {
        // Drops z.
        return new Vector2(vector3.x, vector3.y);
    }
    /// <summary>
    /// 二维转换为三维
    /// </summary>
    /// <param name="vector2"></param>
    /// <param name="Z"></param>
    /// <returns></returns>
    public static Vector3 ToVector3(this Vector2 vector2, float Z = 0f)
    {
        return new Vector3(vector2.x, vector2.y, Z);
    }
    /// <summary>
    /// 重置Z轴坐标
    /// 比如 在使用NGui进入时，我们初始的z坐标一般为0
    /// 但是当使用完A动画时，transform.localScale 未重置就会导致z的大小发生变化
    /// 所以可以当用动画时，可以调用此方法，将Z重置为0
    /// </summary>
    /// <param name="vector3"></param>
    /// <returns></returns>
    public static Vector3 ResetZ(this Vector3 vector3)
    {
        // Returns a copy with z set to 0; the caller's struct is left as it is.
        return new Vector3(vector3.x, vector3.y, 0f);
    }
    /// <summary>
    /// 获得正值
    /// </summary>
    /// <param name="vector3"></param>
    /// <param name="axis"></param>
    /// <returns></returns>
    public static Vector3 Abs(this Vector3 vector3, Axis axis)
    {
        // Makes only the chosen component non-negative, for example (-2,-3,4) with Axis.X gives
        // (2,-3,4).
        switch (axis)
        {
            case Axis.X:
                return new Vector3(Mathf.Abs(vector3.x), vector3.y, vector3.z);
            case Axis.Y:
                return new Vector3(vector3.x, Mathf.Abs(vector3.y), vector3.z);
            case Axis.Z:
                return new Vector3(vector3.x, vector3.y, Mathf.Abs(vector3.z));
            default:
                Debugx.LogError("Axis输入非法");
                return vector3;
        }
    }
    /// <summary>
    /// 在基础向量上修改某个轴的值 
    /// 此方法等价以下操作:
    /// 例如 调整时间轴上某个时间值 
    /// 原先: TimeSpan = new Vector3(TimeSpan.X,2,TimeSpan.Z)
    /// 现在: TimeSpan =TimeSpan.ModifyAxis(Axis.Y,2);
    /// </summary>
    /// <param name="vector3"></param>
    /// <param name="axis"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static Vector3 ModifyAxis(this Vector3 vector3, Axis axis, float value)
    {
        // Replaces one component: (1,5,3).ModifyAxis(Axis.Y, 2) gives (1,2,3).
        switch (axis)
        {
            case Axis.X:
                return new Vector3(value, vector3.y, vector3.z);
            case Axis.Y:
                return new Vector3(vector3.x, value, vector3.z);
            case Axis.Z:
                return new Vector3(vector3.x, vector3.y, value);
            default:
                Debugx.LogError("Axis输入非法");
                return vector3;
        }
    }
    /// <summary>
    /// 在基础向量上把某个轴的值增加 
    /// 等价操作
    /// /NewPosition = new Vector3(BasePosition.x + addValue, BasePosition.y, BasePosition.z);
    /// NewPosition = BasePosition.AddValueOnAxis(Axis.X,addValue);
    /// </summary>
    /// <param name="vector3"></param>
    /// <param name="axis"></param>
    /// <param name="AddValue"></param>
    /// <returns></returns>
    public static Vector3 AddValueOnAxis(this Vector3 vector3, Axis axis, float AddValue)
    {
        // Adds to one component: (1,5,3) with Axis.X and 2 gives (3,5,3).
        switch (axis)
        {
            case Axis.X:
                return new Vector3(vector3.x + AddValue, vector3.y, vector3.z);
            case Axis.Y:
                return new Vector3(vector3.x, vector3.y + AddValue, vector3.z);
            case Axis.Z:
                return new Vector3(vector3.x, vector3.y, vector3.z + AddValue);
            default:
                Debugx.LogError("Axis输入非法");
                return vector3;
        }
    }
    /// <summary>
    /// 使其某一轴的值取相反值
    /// </summary>
    /// <param name="vector3"></param>
    /// <param name="axis"></param>
    /// <returns></returns>
    public static Vector3 OverturnAxis(this Vector3 vector3, Axis axis)
    {
        // Negates one component: (1,5,3) with Axis.Z gives (1,5,-3).
        switch (axis)
        {
            case Axis.X:
                return new Vector3(-vector3.x, vector3.y, vector3.z);
            case Axis.Y:
                return new Vector3(vector3.x, -vector3.y, vector3.z);
            case Axis.Z:
                return new Vector3(vector3.x, vector3.y, -vector3.z);
            default:
                Debugx.LogError("Axis输入非法");
                return vector3;
        }
    }

    /// <summary>
    /// The Vector2 overload has cases only for X and Y, so Axis.Z takes the error branch and
    /// returns the input.
    /// </summary>
    public static Vector2 OverturnAxis(this Vector2 vector2, Axis axis)
    {
        switch (axis)
        {
            case Axis.X:
                return new Vector2(-vector2.x, vector2.y);
            case Axis.Y:
                return new Vector2(vector2.x, -vector2.y);
            default:
                Debugx.LogError("Axis输入非法");
                return vector2;
        }
    }

    /// <summary>
    /// 计算对象方向（向量) 转换为对象的旋转角度  方向向量转换为度数
    /// </summary>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static float ChangeToDegree(this Vector2 direction)
    {

        // Returns the angle in degrees from the positive x axis, counterclockwise, within [-180,
        // 180). For example, (1,1) gives 45, (-1,1) gives atan(1) + 90 = 135, and (-1,-1) gives
        // -180 + 45 = -135. The negative x axis yields -180 rather than 180, and the zero vector
        // returns float.MaxValue as a marker for no direction.
        if (direction.y > 0)
        {
            if (direction.x > 0)
                return Mathf.Atan(direction.y / direction.x) * 180 / Mathf.PI;
            else
                return Mathf.Atan(-direction.x / direction.y) * 180 / Mathf.PI + 90;
        }
        else if (direction.y == 0)
        {
            if (direction.x > 0)
                return 0;
            else if (direction.x == 0)
                return float.MaxValue;//无效
            else
                return -180;
        }
        else//y<0
        {
            if (direction.x > 0)
                return -Mathf.Atan(-direction.y / direction.x) * 180 / Mathf.PI;
            else if (direction.x == 0)
                return -90;
            else
                return -180 + Mathf.Atan(direction.y / direction.x) * 180 / Mathf.PI;
        }
    }
    /// <summary>
    /// 获得随机值（包含）此方法用于Vector2对象
    /// 为啥要弄这样一个东西Vector2  主要是为4*6这种更容易理解
    /// </summary>
    /// <param name="vector2"></param>
    /// <returns></returns>
    public static float GetRandomValue(this Vector2 vector2)
    {
        // x is the minimum and y the maximum; Unity's float overload of Range includes both ends.
        return UnityEngine.Random.Range(vector2.x, vector2.y);

    }

    /// <summary>
    /// 获得私有属性值
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fieldName"></param>
    /// <returns></returns>
    public static object GetPrivateField(this object instance, string fieldName)
    {
        // Looks up a non-public instance field on the runtime type, so private fields declared
        // only on a base class are not found. If nothing matches, GetField returns null and the
        // chained call throws a NullReferenceException.
        return instance.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance);
    }

    /// <summary>
    /// 获得私有属性值
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="propertyName"></param>
    /// <returns></returns>
    public static object GetPrivateProperty(this object instance, string propertyName)
    {
        // Same lookup rules as GetPrivateField, applied to properties; the null argument means the
        // property takes no index.
        return instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance, null);
    }
    /// <summary>
    /// 设置对象的私有属性值
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="fieldName"></param>
    /// <param name="value"></param>
    public static void SetPrivateField(this object instance, string fieldName, object value)
    {
        // value must be assignable to the field's type, otherwise SetValue throws.
        instance.GetType().GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(instance, value);
    }
    /// <summary>
    /// 设置私有属性值
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="propertyName"></param>
    /// <param name="value"></param>
    public static void SetPrivateProperty(this object instance, string propertyName, object value)
    {
        instance.GetType().GetProperty(propertyName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(instance, value, null);
    }
    /// <summary>
    /// 调用私有方法
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="methodName"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public static object InvokePrivateMethod(this object instance, string methodName, params object[] param)
    {
        // GetMethod by name alone throws AmbiguousMatchException when the method is overloaded;
        // param must match the target's parameters in count and type.
        return instance.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, param);
    }
    /// <summary>
    /// 将array转换为List
    /// </summary>
    /// <typeparam name="T">必须与array的泛型参数一致</typeparam>
    /// <param name="array"></param>
    /// <returns></returns>
    public static List<T> ToList<T>(this Array array)
    {
        // Each element is cast to T, so T must match the element type or an InvalidCastException
        // follows; GetValue(int) also requires a one-dimensional array.
        List<T> result = new List<T>(array.Length);
        for (int i = 0; i < array.Length; i++)
        {
            result.Add((T)array.GetValue(i));
        }
        return result;
    }
    public static List<T> RemoveRepeatObj<T>(this List<T> list)
    {
        // Removes duplicates in place using T's default equality and returns the same list
        // instance. The new order is the HashSet's enumeration order, which is not guaranteed to
        // match the original order.
        HashSet<T> hashSet = new HashSet<T>(list);
        list.Clear();
        foreach (var item in hashSet)
        {
            list.Add(item);
        }
        return list;
    }

    public static List<T> ToList<T>(this HashSet<T> hashSet)
    {
        // Capacity is preset to Count, so Add never has to grow the list.
        List<T> result = new List<T>(hashSet.Count);
        foreach (var i in hashSet)
        {
            result.Add(i);
        }
        return result;
    }
    public static string GetCallStack(this System.Object obj, bool onlyUseInEditor = true)
    {
        // With the default argument this returns null. Passing false returns only the name of the
        // method that called GetCallStack, taken from the frame one above this one.
        if (onlyUseInEditor)
        {
            return null;
        }
        StackFrame stackFrame = new StackFrame(1);
        MethodBase methodBase = stackFrame.GetMethod();
        return methodBase.Name;
    }

    #region DataTime相关

    /// <summary>
    /// 将时间转换为时间戳
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static long ToLongTime(this DateTime dt)
    {
        // Ticks are 100 ns units, so cutting the last four decimal digits divides by 10,000 and
        // truncates to whole milliseconds. Example: a span of 15,000,000,000 ticks becomes
        // 1,500,000 ms, which is 1,500 s. A span under one millisecond leaves too few digits, and
        // Substring or long.Parse throws.
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 01, 01));
        TimeSpan toNow = dt.Subtract(dateStart);
        long ticks = toNow.Ticks; ;
        ticks = long.Parse(ticks.ToString().Substring(0, ticks.ToString().Length - 4));
        return ticks;
    }

    /// <summary>
    /// 将时间戳转换为时间
    /// </summary>
    /// <param name="d"></param>
    /// <returns></returns>
    public static DateTime ToDateTime(this long d)
    {
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Appending four zeros multiplies the milliseconds by 10,000 to get ticks again, undoing
        // ToLongTime: 1,500,000 becomes 15,000,000,000 ticks, 1,500 s after the start date.
        long lTime = long.Parse(d + "0000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime dt = dateStart.Add(toNow);
        return dt;
    }

    #endregion

    #region 类型转字符串

    /// <summary>
    /// 将数组转为字符串之间逗号隔开
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string ArrayToString(this string[] str)
    {
        // Clears the shared builder first; commas go only between items, so {a, b, c} gives
        // "a,b,c".
        stringBuilder.Remove(0, stringBuilder.Length);
        for (int i = 0; i < str.Length; i++)
        {
            stringBuilder.Append(str[i]);
            if (i != str.Length - 1)
                stringBuilder.Append(",");
        }
        return stringBuilder.ToString();
    }

    #endregion

    #region 字符串转类型

    /// <summary>
    /// 把一个字符串转换为二维向量类型；字符串格式必须为“x,y”的格式，x和y都是数字；
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static Vector2 ToVector2(this string str)
    {
        // Parts keep any surrounding spaces, which float.Parse accepts under its default styles; a
        // non-numeric part throws FormatException instead of reaching the logging branch.
        string[] strArray = str.Split(',');
        // Three parts are accepted too, and the third is ignored. Any other count logs an error
        // and returns Vector2.zero. Numbers use '.' as the decimal separator on any culture.
        if (strArray.Length != 2 && strArray.Length != 3)
            Debugx.LogError("类型转换错误: string(" + str + ") -> Vector2");
        else
            return new Vector2(float.Parse(strArray[0], CultureInfo.InvariantCulture), float.Parse(strArray[1], CultureInfo.InvariantCulture));
        // Reached only after the error branch has logged.
        return Vector2.zero;
    }


    /// <summary>
    /// 把一个字符串转换为三维向量类型；字符串格式必须为“x,y,z”的格式，x、y、和z都是数字；
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static Vector3 ToVector3(this string str)
    {
        // Two parts are accepted here as well, with z defaulting to 0: "1.5,2" gives (1.5, 2, 0).
        // Any other count logs and returns Vector3.zero.
        string[] strArray = str.Split(',');
        if (strArray.Length != 2 && strArray.Length != 3)
            Debugx.LogError("类型转换错误: string(" + str + ") -> Vector2");
        else
            return new Vector3(float.Parse(strArray[0], CultureInfo.InvariantCulture), float.Parse(strArray[1], CultureInfo.InvariantCulture), strArray.Length == 3 ? float.Parse(strArray[2], CultureInfo.InvariantCulture) : 0);
        return Vector3.zero;
    }

    /// <summary>
    /// 将字符串转化为数组
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] ToArray(this string str)
    {
        // Splits on commas without trimming or dropping empty entries, which reverses
        // ArrayToString for items that contain no comma.
        return str.Split(',');
    }

    #endregion
}
