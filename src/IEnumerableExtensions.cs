/*
 * Provides LINQ-style helpers for sequences: emptiness tests, null filtering, eager iteration and
 * de-duplication by key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brameria;

internal static class IEnumerableExtensions
{
	public static bool IsEmpty<TSource>(this IEnumerable<TSource> source)
	{
		if (source is null) throw new ArgumentNullException(nameof(source));

		return !source.Any();
	}

	/// <summary>
	/// Unlike IsEmpty, a null collection counts as empty instead of throwing.
	/// </summary>
	public static bool IsNullOrEmpty<T>(this IEnumerable<T>? collection)
	{
		return collection is null || !collection.Any();
	}

	public static IEnumerable<TSource> ItemsNotNull<TSource>(this IEnumerable<TSource?> source)
	{
		if (source is null) throw new ArgumentNullException(nameof(source));

		return source.Where(i => i is not null)!;
	}

	/// <summary>
	/// Runs the action at once over the whole sequence, unlike the lazy helpers here.
	/// </summary>
	public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
	{
		if (source is null) throw new ArgumentNullException(nameof(source));

		if (action is null) throw new ArgumentNullException(nameof(action));

		foreach (var obj in source) action(obj);
	}

	/// <summary>
	/// Lazily yields the first element for each key, in source order. Because this is an iterator
	/// method, the null checks run only when enumeration starts, not at the call.
	/// </summary>
	public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source,
		Func<TSource, TKey> keySelector)
	{
		if (source is null) throw new ArgumentNullException(nameof(source));

		if (keySelector is null) throw new ArgumentNullException(nameof(keySelector));

		var seenKeys = new HashSet<TKey>();
		foreach (var element in source)
			if (seenKeys.Add(keySelector(element)))
				yield return element;
	}
}
