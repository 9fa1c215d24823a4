// Stands in for Android.Text of Mono.Android (input filters, spanned text, text events, the
// text layout of a view, Android.Text.Format.DateFormat): text is plain .NET text; spans are
// not kept; a text layout is one line per text line, each character half the text size wide.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    public interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string text;

        public SpannedString(string text) => this.text = text ?? string.Empty;

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(text.Substring(start, end - start));

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => text;
    }

    public class SpannableString : SpannedString
    {
        public SpannableString(string text) : base(text)
        {
        }
    }

    public static class TextUtils
    {
        /// <summary>Spans are not kept here: there is nothing to copy.</summary>
        public static void CopySpansFrom(ISpanned source, int start, int end, Java.Lang.Class kind, ISpanned dest, int destoff)
        {
        }
    }

    /// <summary>Keeps text to at most the given number of characters, as Android's LengthFilter.</summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        readonly int max;

        public InputFilterLengthFilter(int max) => this.max = max;

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = max - (dest.Length() - (dend - dstart));
            if (keep <= 0)
                return new Java.Lang.String(string.Empty);
            if (keep >= end - start)
                return null;
            return source.SubSequenceFormatted(start, start + keep);
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class Editable : SpannedString
    {
        public Editable(string text) : base(text)
        {
        }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(Editable editable) => Editable = editable;

        public Editable Editable { get; }
    }

    /// <summary>The lines of a text view's text.</summary>
    public class Layout : Java.Lang.Object
    {
        readonly string[] lines;
        readonly float charWidth;

        internal Layout(string text, float textSize)
        {
            lines = (text ?? string.Empty).Split('\n');
            charWidth = textSize / 2;
        }

        public int LineCount => lines.Length;

        public float GetLineLeft(int line) => 0;

        public float GetLineWidth(int line) => lines[line].Length * charWidth;
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        /// <summary>True when this machine's culture shows times on a 24-hour clock.</summary>
        public static bool Is24HourFormat(Android.Content.Context context)
            => !CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("t");
    }
}

namespace Java.Lang
{
    public sealed class Class : Object
    {
        internal Class(Type type) => Type = type;

        public Type Type { get; }

        public string Name => Type.FullName;

        public string SimpleName => Type.Name;
    }
}
