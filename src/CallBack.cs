/// <summary>
/// The listener types that EventCenter keeps, without and with one argument.
/// </summary>
public delegate void CallBack();
public delegate void CallBack<T>(T arg);
