// Stands in for Java.Lang of Mono.Android (ICharSequence, String, Boolean, Long, JavaSystem,
// IRunnable, the exception types) and the JavaCast extension of Android.Runtime: the boxed
// values hold .NET values; a cast is a .NET cast.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public static class CharSequenceExtensions
    {
        public static string SubSequence(this ICharSequence text, int start, int end) => text.ToString().Substring(start, end - start);
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) => this.value = value ?? string.Empty;

        public String(char[] value) => this.value = new string(value ?? new char[0]);

        public char CharAt(int index) => value[index];

        public int Length() => value.Length;

        public bool Contains(string cs) => value.Contains(cs);

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));

        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => value;

        public override bool Equals(object obj) => obj is String s && s.value == value;

        public override int GetHashCode() => value.GetHashCode();

        public static implicit operator String(string value) => new String(value);
    }

    public sealed class Boolean : Object
    {
        public Boolean(bool value) => Value = value;

        public bool Value { get; }

        public bool BooleanValue() => Value;

        public static explicit operator bool(Boolean value) => value.Value;
    }

    public sealed class Long : Object
    {
        public Long(long value) => Value = value;

        public long Value { get; }

        public long LongValue() => Value;

        public static explicit operator long(Long value) => value.Value;

        public override bool Equals(object obj) => obj is Long l && l.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();

        public override string ToString() => Value.ToString();
    }

    public sealed class Integer : Object
    {
        public Integer(int value) => Value = value;

        public int Value { get; }

        public override string ToString() => Value.ToString();
    }

    public sealed class Float : Object
    {
        public Float(float value) => Value = value;

        public float Value { get; }

        public override string ToString() => Value.ToString();
    }

    public static class Character
    {
        public static bool IsLetterOrDigit(char ch) => char.IsLetterOrDigit(ch);

        /// <summary>
        /// This is true for no-break spaces such as U+00A0, which Java's Character.isWhitespace
        /// excludes.
        /// </summary>
        public static bool IsWhitespace(char ch) => char.IsWhiteSpace(ch);
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

        public Throwable(string message, System.Exception cause) : base(message, cause)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

        public Exception(string message, Throwable cause) : base(message, cause)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }

        public RuntimeException(string message, Throwable cause) : base(message, cause)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException()
        {
        }

        public IllegalStateException(string message) : base(message)
        {
        }

        public IllegalStateException(string message, Throwable cause) : base(message, cause)
        {
        }
    }

    public class ClassCastException : RuntimeException
    {
        public ClassCastException()
        {
        }

        public ClassCastException(string message) : base(message)
        {
        }
    }
}

namespace Android.Runtime
{
    public static class Extensions
    {
        /// <summary>The object as the Java interface or class asked for (a .NET cast here).</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            // A .NET cast, so it fails unless the managed type implements TResult; Mono.Android's
            // JavaCast checks the Java object and makes a new wrapper for it.
            return instance as TResult ?? throw new InvalidCastException($"{instance.GetType()} is not {typeof(TResult)}");
        }
    }
}
