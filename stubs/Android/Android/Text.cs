// Stand-in for Android.Text, Android.Text.Style and Android.Text.Method: texts with their spans, text events and the spans' paint.
using System;
using System.Collections.Generic;
using System.Text;

namespace Android.Text
{
	public enum SpanTypes
	{
		InclusiveExclusive = 17,
		ExclusiveExclusive = 33,
	}

	/// <summary>A text being built, with the spans (typefaces, styles) set on its ranges.</summary>
	public class SpannableStringBuilder : Java.Lang.Object, Java.Lang.ICharSequence
	{
		readonly StringBuilder text = new StringBuilder ();
		readonly List<Span> spans = new List<Span> ();

		public SpannableStringBuilder () { }

		public SpannableStringBuilder (string text)
		{
			this.text.Append (text);
		}

		public SpannableStringBuilder Append (string text)
		{
			this.text.Append (text);
			return this;
		}

		/// <summary>Marks start..end (end excluded) with the span; the range must lie in the text.</summary>
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end < start || end > text.Length)
				throw new IndexOutOfRangeException (string.Format ("setSpan ({0} ... {1}) ends beyond length {2}", start, end, text.Length));
			spans.RemoveAll (s => s.What == what);
			spans.Add (new Span { What = what, Start = start, End = end, Flags = flags });
		}

		/// <summary>A copy with the same text and spans, as a TextView keeps it.</summary>
		internal SpannableStringBuilder Copy ()
		{
			var copy = new SpannableStringBuilder (text.ToString ());
			copy.spans.AddRange (spans);
			return copy;
		}

		public override string ToString ()
		{
			return text.ToString ();
		}

		/// <summary>For the device driver: the spans with their ranges (end excluded).</summary>
		internal IEnumerable<Tuple<Java.Lang.Object, int, int>> Spans ()
		{
			foreach (var span in spans)
				yield return Tuple.Create (span.What, span.Start, span.End);
		}

		struct Span
		{
			public Java.Lang.Object What;
			public int Start;
			public int End;
			public SpanTypes Flags;
		}
	}

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int beforeCount, int afterCount)
		{
			Text = text;
			Start = start;
			BeforeCount = beforeCount;
			AfterCount = afterCount;
		}

		public IEnumerable<char> Text { get; private set; }

		public int Start { get; private set; }

		public int BeforeCount { get; private set; }

		public int AfterCount { get; private set; }
	}

	/// <summary>The paint a span adjusts when its text is measured or drawn.</summary>
	public class TextPaint : Android.Graphics.Paint
	{
	}
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object
	{
		public abstract void UpdateDrawState (TextPaint tp);
	}

	public abstract class MetricAffectingSpan : CharacterStyle
	{
		public abstract void UpdateMeasureState (TextPaint p);
	}

	/// <summary>Sets the text's font family; with nothing drawn it only marks its range.</summary>
	public class TypefaceSpan : MetricAffectingSpan
	{
		public TypefaceSpan (string family)
		{
		}

		public override void UpdateDrawState (TextPaint ds)
		{
		}

		public override void UpdateMeasureState (TextPaint paint)
		{
		}
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject
	{
	}

	/// <summary>Lets a TextView's text scroll; with nothing drawn it only marks the view so.</summary>
	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
	}
}
