/*
 * Caches invokers under an integer key: an invoker that is not ready becomes the entry's single
 * value, while ready ones are kept per declaring type. Every 501st Store runs Trim, which evicts
 * entries whose use count stayed unchanged between two trims.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

internal sealed class DynamicDelegateBinder
{
  private DynamicMethod dynamicMethod;
  private Type delegateType;
  /// <summary>
  /// Binds the dynamic method to hostTest as its first argument, yielding a delegate of
  /// delegateType.
  /// </summary>
  public Delegate CreateBoundDelegate(Object hostTest)
  {
    Delegate r = dynamicMethod.CreateDelegate(delegateType, hostTest);
    return r;
  }
}
internal sealed class DelegateCache
{
  private int storeCount;
  private Dictionary<Int32, CacheEntry> entries;
  private List<CacheEntry> candidates;
  
  public DelegateCache()
  {
    entries = new Dictionary<Int32, CacheEntry>();
  }
  
  /// <summary>
  /// A stored non-ready value wins; otherwise the entry must be pinned and hold an invoker for t's
  /// declaring type. Each hit raises UseCount, which Trim compares.
  /// </summary>
  public IDynamicInvoker Lookup(int r, MethodBase t)
  {
    CacheEntry b;
    if (!entries.TryGetValue(r, out b))
    {
      return null;
    }
    if (b.Value != null)
    {
      b.UseCount++;
      return b.Value;
    }
    if (!b.IsPinned)
    {
      return null;
    }
    IDynamicInvoker f;
    if (!b.DelegatesByType.TryGetValue(t.DeclaringType, out f))
    {
      return null;
    }
    b.UseCount++;
    return f;
  }
  public void Store(int r, MethodBase t, IDynamicInvoker i)
  {
    storeCount++;
    if (storeCount > 500)
    {
      storeCount = 0;
      Trim();
    }
    CacheEntry z;
    if (!entries.TryGetValue(r, out z))
    {
      z = new CacheEntry(r);
      entries.Add(r, z);
    }
    if (!i.IsReady)
    {
      z.Value = i;
      return;
    }
    z.IsPinned = true;
    if (z.DelegatesByType == null)
    {
      z.DelegatesByType = new Dictionary<Type, IDynamicInvoker>();
    }
    // Dictionary.Add throws if the same declaring type is stored twice under one key.
    z.DelegatesByType.Add(t.DeclaringType, i);
  }
  private void Trim()
  {
    // Earlier candidates whose UseCount still equals their LastUse snapshot are removed; the rest
    // gain HitCount and leave. Then up to 20% of the pre-removal count, capped at 1000, is picked:
    // 3000 entries give 600, and 12 give 2 (2.4 rounded).
    int count = entries.Count;
    if (candidates != null)
    {
      foreach (CacheEntry entry in candidates)
      {
        if (entry.UseCount == entry.LastUse)
        {
          entries.Remove(entry.Key);
        }
        else
        {
          entry.HitCount++;
          entry.LastUse = 0L;
        }
      }
    }
    int size = Convert.ToInt32(count * 20d / 100d);
    if (size > 1000)
    {
      size = 1000;
    }
    candidates = new List<CacheEntry>(size);
    foreach (CacheEntry entry in entries.Values)
    {
      if (candidates.Count >= size)
      {
        break;
      }
      // LastUse of zero marks an entry that is not a candidate; entries that survived more than
      // three trims are never picked again.
      if (entry.HitCount <= 3L && entry.LastUse == 0L)
      {
        entry.LastUse = entry.UseCount;
        candidates.Add(entry);
      }
    }
  }
  private sealed class CacheEntry
  {
    internal int Key;
    internal long UseCount;
    internal long LastUse;
    internal long HitCount;
    internal IDynamicInvoker Value;
    internal bool IsPinned;
    internal Dictionary<Type, IDynamicInvoker> DelegatesByType;
    
    public CacheEntry(int key)
    {
      Key = key;
    }
  }
}
