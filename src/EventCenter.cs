/*
 * Static event bus keyed by EventType that holds one combined delegate per event. AddListener
 * first makes sure the key exists and that the new delegate has exactly the same type as the one
 * already stored, because delegates of different types cannot be combined. BroadCast looks up the
 * key, does nothing if it is absent, and throws if the stored delegate is not the expected
 * CallBack or CallBack<T>. RemoveListener checks the key and type, subtracts the delegate, and
 * drops the key once no listeners remain.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 事件中心
/// </summary>
public class EventCenter
{
    private static Dictionary<EventType, Delegate> m_MessageAction = new Dictionary<EventType, Delegate>();

    #region enevtType.脚本文件.方法名，如PEventType.EventCenter.AddListener
    /// <summary>
    /// 添加非泛型委托监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="callBack">非泛型委托</param>
    public static void AddListener(EventType eventType, CallBack callBack)
    {
        OnListenerAdding(eventType, callBack);
        // The cast is valid because OnListenerAdding has ensured the entry exists and is either
        // null or a CallBack, and null plus callBack yields callBack. Adding the same callback
        // twice registers it twice, so it then runs twice per broadcast.
        m_MessageAction[eventType] = (CallBack)m_MessageAction[eventType] + callBack;
    }

    /// <summary>
    /// 为添加单个参数类型的泛型委托监听
    /// </summary>
    /// <typeparam name="T">类型参数</typeparam>
    /// <param name="eventType">事件类型</param>
    /// <param name="callBack">泛型委托</param>
    public static void AddListener<T>(EventType eventType, CallBack<T> callBack)
    {
        OnListenerAdding(eventType, callBack);
        // Works the same way for one argument. CallBack<int> and CallBack<string> are different
        // types, so an event can carry only one argument type.
        m_MessageAction[eventType] = (CallBack<T>)m_MessageAction[eventType] + callBack;
    }

    /// <summary>
    /// 当添加监听时，将非泛型委托强制转换成消息事件对应的类型，比较类型(不同类型的委托无法进行组合)
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="callBack">非泛型委托</param>
    private static void OnListenerAdding(EventType eventType, Delegate callBack)
    {
        if (!m_MessageAction.ContainsKey(eventType))
        {
            m_MessageAction.Add(eventType, null);  //如果没有该事件码，则创建该事件消息，默认委托为null
        }

        //如果该事件交互方法和要添加的方法类型不同则抛出异常
        Delegate d = m_MessageAction[eventType];
        // Compares exact runtime types, so CallBack and CallBack<T>, or CallBack<int> and
        // CallBack<float>, cannot share an event. A null entry accepts any type.
        if (d != null && d.GetType() != callBack.GetType())
        {
            throw new Exception(string.Format("尝试为事件{0}添加不同类型委托,当前委托类型为{1},要添加的委托类型为{2}", eventType, d.GetType(), callBack.GetType()));
        }
    }

    /// <summary>
    /// 移除非泛型监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="callBack">非泛型委托</param>
    public static void RemoveListener(EventType eventType, CallBack callBack)
    {
        //当移除监听时检查
        OnListenerRemoving(eventType, callBack);
        // Subtracting a callback that was never added leaves the delegate unchanged. Subtracting
        // the last one yields null, which OnListenerRemoved then deletes.
        m_MessageAction[eventType] = (CallBack)m_MessageAction[eventType] - callBack;
        //当移除监听后，发现该事件码下没有任何方法了，则移除该事件
        OnListenerRemoved(eventType);
    }

    /// <summary>
    /// 移除泛型监听
    /// </summary>
    /// <typeparam name="T">泛型参数</typeparam>
    /// <param name="eventType">事件类型</param>
    /// <param name="callBack">泛型委托</param>
    public static void RemoveListener<T>(EventType eventType, CallBack<T> callBack)
    {
        //当移除监听时检查
        OnListenerRemoving(eventType, callBack);
        m_MessageAction[eventType] = (CallBack<T>)m_MessageAction[eventType] - callBack;
        //当移除监听后，发现该事件码下没有任何方法了，则移除该事件
        OnListenerRemoved(eventType);
    }

    /// <summary>
    /// 广播非泛型事件
    /// </summary>
    /// <param name="eventType">事件类型</param>
    public static void BroadCast(EventType eventType)
    {
        Delegate d;
        // Broadcasting an event with no listeners does nothing, because its key is removed when
        // the last listener goes.
        if (m_MessageAction.TryGetValue(eventType, out d))
        {
            CallBack callBack = d as CallBack;
            if (callBack != null)
            {
                callBack();
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }
    //因为是值类型的，当作引用类型的用，所以必须使用带泛型的委托CallBack<T>
    public static void BroadCast<T>(EventType eventType, T arg)
    {
        Delegate d;
        if (m_MessageAction.TryGetValue(eventType, out d))
        {
            // The as cast yields null on a type mismatch, and that case throws instead of being
            // skipped silently.
            CallBack<T> callBack = d as CallBack<T>;
            if (callBack != null)
            {
                callBack(arg);
            }
            else
            {
                throw new Exception(string.Format("广播事件错误，事件{0}对应委托有不同类型", eventType));
            }
        }
    }
    /// <summary>
    /// 当移除监听时检查并抛出异常
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="callBack"></param>
    private static void OnListenerRemoving(EventType eventType, Delegate callBack)
    {
        // Removal is strict: an unknown key, an empty entry or a different delegate type each
        // throw instead of being ignored.
        if (m_MessageAction.ContainsKey(eventType))
        {
            Delegate d = m_MessageAction[eventType];
            //如果该事件没有对应的委托方法
            if (d == null)
            {
                throw new Exception(string.Format("移除监听错误，事件{0}没有对应的委托", eventType));
            }
            else if (d.GetType() != callBack.GetType())
            {
                throw new Exception(string.Format("移除监听错误，尝试为事件{0}移除同类型的委托，当前事件类型为{1},要移除的类型为{2}", eventType, d.GetType(), callBack.GetType()));
            }
        }
        else
        {
            throw new Exception(string.Format("移除监听错误，没有事件码{0}", eventType));
        }
    }

    /// <summary>
    /// 当移除监听后，发现该事件码下没有任何方法了，则移除该事件
    /// </summary>
    /// <param name="eventType">事件类型</param>
    private static void OnListenerRemoved(EventType eventType)
    {
        if (m_MessageAction[eventType] == null)
        {
            m_MessageAction.Remove(eventType);
        }
    }
    #endregion
}
