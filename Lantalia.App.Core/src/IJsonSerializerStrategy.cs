using System;
using System.CodeDom.Compiler;

namespace Lantalia.App.Core
{
    /// <summary>
    /// This class provides a simple JSON serialize and deserialize functionality.
    /// Code was taken from https://github.com/facebook-csharp-sdk/simple-json. And then added new things
    /// </summary>
    [GeneratedCode("simple-json", "1.0.0")]
    public interface IJsonSerializerStrategy
    {
        /// <summary>
        /// Try to convert an instance of <see cref="object"/> to a json string.
        /// </summary>
        /// <param name="input">The instance to serialize.</param>
        /// <param name="output">The serialized instance.</param>
        /// <returns>True when an instance is successfully serialized.</returns>
        bool TrySerializeNonPrimitiveObject(object input, out object output);

        /// <summary>
        /// Deserialize an instance of an object.
        /// </summary>
        /// <param name="value">The json string to deserialize.</param>
        /// <param name="type">The type to deserialize.</param>
        /// <returns>An instance of <paramref name="type"/>.</returns>
        object DeserializeObject(object value, Type type);
    }
}
