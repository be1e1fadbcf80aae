/// <summary>
/// A cached dynamic-method delegate of DelegateCache; IsReady tells that it is bound per declaring type.
/// </summary>
internal interface IDynamicInvoker
{
  bool IsReady { get; }
}
