/// <summary>
/// Delegate type for a method taking four ints and returning an int.
/// </summary>
public delegate int FuncPtr(int arg1, int arg2, int arg3, int arg4);
