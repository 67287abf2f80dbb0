/*
 * Merges two arrays into one by passing them to ArrayMatching.Exec with the comparison and three
 * callbacks: one for an element only in X, one for a matched pair, and one for an element only in
 * Y. Each callback runs the matching delegate and appends a non-null result to a shared list. The
 * delegate is either supplied by the caller or a default that keeps X for a pair and the lone
 * element otherwise. Exec creates that list fresh on each call and returns it as an array, so a
 * delegate that returns null drops that element from the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.Bridge.Common
{
	public class ArrayMerge<MergeT>
		: DisposeBase
	{
		public delegate MergeT Merge_Match<T>(T inObjectX, T inObjectY);
		public delegate MergeT Merge_OnlyX<T>(T inObjectX);
		public delegate MergeT Merge_OnlyY<T>(T inObjectY);
		/// <summary>
		/// Ordering passed unchanged to ArrayMatching.Exec, which uses it to decide whether an X
		/// element and a Y element count as a match.
		/// </summary>
		private Comparison<MergeT> m_Compare;
		private Merge_Match<MergeT> m_Match;
		private Merge_OnlyX<MergeT> m_OnlyX;
		private Merge_OnlyY<MergeT> m_OnlyY;
		private List<MergeT> m_ObjectList;
		public ArrayMerge(Comparison<MergeT> inCompare)
			: base()
		{
			this.m_Compare = inCompare;
			this.m_Match = this.doMergeMatch;
			this.m_OnlyX = this.doMergeOnlyX;
			this.m_OnlyY = this.doMergeOnlyY;
		}
		/// <summary>
		/// Only the match handling is custom here; elements that appear on one side only are still
		/// kept as they are.
		/// </summary>
		public ArrayMerge(Comparison<MergeT> inCompare, Merge_Match<MergeT> inMatch)
			: base()
		{
			this.m_Compare = inCompare;
			this.m_Match = inMatch;
			this.m_OnlyX = this.doMergeOnlyX;
			this.m_OnlyY = this.doMergeOnlyY;
		}
		public ArrayMerge(Comparison<MergeT> inCompare, Merge_OnlyX<MergeT> inOnlyX, Merge_Match<MergeT> inMatch, Merge_OnlyY<MergeT> inOnlyY)
			: base()
		{
			this.m_Compare = inCompare;
			this.m_Match = inMatch;
			this.m_OnlyX = inOnlyX;
			this.m_OnlyY = inOnlyY;
		}
		public MergeT[] Exec(MergeT[] inObjectXs, MergeT[] inObjectYs)
		{
			// Replaced on every call, so results from an earlier Exec never leak into the next
			// one.
			this.m_ObjectList = new List<MergeT>();
			ArrayMatching.Exec<MergeT>(inObjectXs, inObjectYs, this.m_Compare,
				this.doExecOnlyX, this.doExecMatch, this.doExecOnlyY
			);
			return this.m_ObjectList.ToArray();
		}
		private MergeT doMergeMatch(MergeT inObjectX, MergeT inObjectY)
		{
			return inObjectX;
		}
		private MergeT doMergeOnlyX(MergeT inObjectX)
		{
			return inObjectX;
		}
		private MergeT doMergeOnlyY(MergeT inObjectY)
		{
			return inObjectY;
		}
		private void doExecMatch(MergeT inObjectX, MergeT inObjectY)
		{
			MergeT tmpMergeT = this.m_Match(inObjectX, inObjectY);
			// For a reference type, a null return drops the pair from the output. For a value
			// type, the comparison with null is always true, so nothing is dropped.
			if(tmpMergeT != null)
			{
				this.m_ObjectList.Add(tmpMergeT);
			}
		}
		private void doExecOnlyX(MergeT inObjectX)
		{
			MergeT tmpMergeT = this.m_OnlyX(inObjectX);
			if (tmpMergeT != null)
			{
				this.m_ObjectList.Add(tmpMergeT);
			}
		}
		private void doExecOnlyY(MergeT inObjectY)
		{
			MergeT tmpMergeT = this.m_OnlyY(inObjectY);
			if (tmpMergeT != null)
			{
				this.m_ObjectList.Add(tmpMergeT);
			}
		}
	}
}
