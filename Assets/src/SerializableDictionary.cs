using System.Collections.Generic;

/// <summary>
/// A dictionary that concrete subclasses make serializable for the inspector.
/// </summary>
[System.Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue> {
}
