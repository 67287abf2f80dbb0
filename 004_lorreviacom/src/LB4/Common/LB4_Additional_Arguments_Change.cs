/*
 * Represents one argument change entry made of a step code, a key and a value. The entry is
 * validated and normalized by the code checkers, serialized as "step:key:value", and ordered and
 * compared against other entries of the same type. GetStepMembers folds a set of such entries into
 * the key/value map that applies to one step.
 */
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;

namespace lorrevia.com.LB4.Common
{
	public class LB4_Additional_Arguments_Change : LB4_Additional_Base_Type3
	{
		public override string EncodeString
		{
			get
			{
				return this.StepCD + ":" + this.EditValue(this.Key) + ":" + this.EditValue(this.Value);
			}
		}

		/// <summary>
		/// Returns the normalized key from the checker. Any result other than OK becomes a decode
		/// exception that carries the raw input.
		/// </summary>
		protected override string CheckKey(string inKey)
		{
			string outKey;
			if (Code_LB4Arguments_ChangeKey.Check(inKey, out outKey) != Code_LB4Arguments_ChangeKey.CheckResultCode.OK)
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments_ChangeKey, inKey, "Invalid Arguments Change Key/" + inKey);
			return outKey;
		}

		protected override string CheckValue(string inValue)
		{
			string outValue;
			if (Code_LB4Arguments_ChangeValue.Check(inValue, out outValue) != Code_LB4Arguments_ChangeValue.CheckResultCode.OK)
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments_ChangeValue, inValue, "Invalid Arguments Change Value/" + inValue);
			return outValue;
		}

		/// <summary>
		/// Once the base ordering ties, longer keys sort first: for this.Key "ab" and inY.Key
		/// "abc", 3 - 2 = 1 puts this after inY. Equal lengths fall back to a case-sensitive string
		/// comparison. inY must be this type, or the cast throws.
		/// </summary>
		public override int Compare(LB4_Additional_Base inY)
		{
			int val1 = base.Compare(inY);
			if (val1 != 0)
				return val1;
			LB4_Additional_Arguments_Change additionalArgumentsChange = (LB4_Additional_Arguments_Change)inY;
			int val2 = additionalArgumentsChange.Key.Length - this.Key.Length;
			if (val2 != 0)
				return val2;
			return string.Compare(this.Key, additionalArgumentsChange.Key, false);
		}

		/// <summary>
		/// Compares only Key and Value; the step code is not part of the check.
		/// </summary>
		public override bool SameValue(LB4_Additional_Base inY)
		{
			LB4_Additional_Arguments_Change additionalArgumentsChange = (LB4_Additional_Arguments_Change)inY;
			if (this.Key == additionalArgumentsChange.Key && this.Value == additionalArgumentsChange.Value)
				return true;
			return false;
		}

		/// <summary>
		/// Entries are applied in array order, so a later entry for the same key overwrites an
		/// earlier one. An all-step A=1 followed by step S1 A=2 gives A=2 for S1 and A=1 for any
		/// other step. An empty array gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, string> GetStepMembers(LB4_Additional_Arguments_Change[] inLB4_Additional_Arguments_Changes, string inStepCD)
		{
			Dictionary<string, string> members = new Dictionary<string, string>();
			foreach (LB4_Additional_Arguments_Change inLb4AdditionalArgumentsChange in inLB4_Additional_Arguments_Changes)
			{
				if (inLb4AdditionalArgumentsChange.IsAllStep || inLb4AdditionalArgumentsChange.StepCD == inStepCD)
				{
					if (members.ContainsKey(inLb4AdditionalArgumentsChange.Key))
						members[inLb4AdditionalArgumentsChange.Key] = inLb4AdditionalArgumentsChange.Value;
					else
						members.Add(inLb4AdditionalArgumentsChange.Key, inLb4AdditionalArgumentsChange.Value);
				}
			}
			return members;
		}
	}
}
