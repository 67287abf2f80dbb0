/*
 * Runs an interactive console menu: subclasses list the choices as ConsoleEnterCode values, draw
 * the screen in Show, and override the handler for each choice they list. Func turns the list into
 * a prompt and a matching key array. It then repeatedly shows the screen, reads a key and
 * dispatches to the handler, and it stops only when the chosen code is none of the five handled
 * ones.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.LB4.Common
{
	public abstract class ReplyBase
	{

		protected ConsoleEnterCode[] ConsoleEnters { get; private set; }

		public ReplyBase(ConsoleEnterCode[] inConsoleEnters)
		{
			this.ConsoleEnters = inConsoleEnters;
		}

		protected abstract void Show();

		/// <summary>
		/// These defaults throw NotSupportedException, so a subclass that lists a code must
		/// override that code's handler; MaxNumber must be overridden whenever Number is listed.
		/// </summary>
		protected virtual int MaxNumber
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		protected virtual void Func_Number(int inNumber)
		{
			throw new NotSupportedException();
		}

		protected virtual void Func_Refresh()
		{
			throw new NotSupportedException();
		}

		protected virtual void Func_Time()
		{
			throw new NotSupportedException();
		}

		protected virtual void Func_Status()
		{
			throw new NotSupportedException();
		}

		protected virtual void Func_Property()
		{
			throw new NotSupportedException();
		}

		public void Func()
		{
			StringBuilder stringBuilder1 = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			// Each code adds one key at the same position it has in ConsoleEnters, so the index
			// returned by the key read maps straight back to the code. Number then Refresh yields
			// "Number/Refresh [N/R]", and any code outside the five handled ones gets the key C.
			List<char> charList = new List<char>();
			foreach (ConsoleEnterCode consoleEnter in this.ConsoleEnters)
			{
				if (stringBuilder1.Length > 0)
				{
					stringBuilder1.Append("/");
					stringBuilder2.Append("/");
				}
				stringBuilder1.Append(consoleEnter.ToString());
				if (consoleEnter == ConsoleEnterCode.Number)
				{
					charList.Add('N');
					stringBuilder2.Append("N");
				}
				else if (consoleEnter == ConsoleEnterCode.Refresh)
				{
					charList.Add('R');
					stringBuilder2.Append("R");
				}
				else if (consoleEnter == ConsoleEnterCode.Time)
				{
					charList.Add('T');
					stringBuilder2.Append("T");
				}
				else if (consoleEnter == ConsoleEnterCode.Status)
				{
					charList.Add('S');
					stringBuilder2.Append("S");
				}
				else if (consoleEnter == ConsoleEnterCode.Property)
				{
					charList.Add('P');
					stringBuilder2.Append("P");
				}
				else
				{
					charList.Add('C');
					stringBuilder2.Append("C");
				}
			}
			string text = stringBuilder1.ToString() + " [" + stringBuilder2.ToString() + "]";
			char[] array = charList.ToArray();
			while (true)
			{
				this.Show();
				int index = ConsoleCommon.WriteReadKey_Index(text, array, true);
				// Accepts only an integer from 0 to MaxNumber - 1; anything else prints a red
				// message, and the menu is shown again.
				if (this.ConsoleEnters[index] == ConsoleEnterCode.Number)
				{
					Console.WriteLine("Enter Number");
					int result;
					if (!int.TryParse(Console.ReadLine(), out result))
						ConsoleCommon.WriteLine("Invalid Number", ConsoleColor.Red);
					else if (result < 0)
						ConsoleCommon.WriteLine("Invalid Number", ConsoleColor.Red);
					else if (result >= this.MaxNumber)
						ConsoleCommon.WriteLine("Invalid Number", ConsoleColor.Red);
					else
						this.Func_Number(result);
				}
				else if (this.ConsoleEnters[index] == ConsoleEnterCode.Refresh)
					this.Func_Refresh();
				else if (this.ConsoleEnters[index] == ConsoleEnterCode.Time)
					this.Func_Time();
				else if (this.ConsoleEnters[index] == ConsoleEnterCode.Status)
					this.Func_Status();
				else if (this.ConsoleEnters[index] == ConsoleEnterCode.Property)
					this.Func_Property();
				else
					break;
			}
		}
	}
}
