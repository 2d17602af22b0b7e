/// <summary>
/// Callbacks handed between scripts: a plain one and one with two arguments.
/// </summary>
public delegate void CallBack();

public delegate void CallBack<T1, T2>(T1 arg1, T2 arg2);
