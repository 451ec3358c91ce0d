/*
 * Two-level map from an outer key to an inner dictionary. Reading an outer key through the indexer
 * creates its inner dictionary, while the two-key ContainsKey only looks.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{

    public new Dictionary<T2, T3> this[T1 key]

    {

        get

        {
            if (!ContainsKey(key))
            {

                // The getter adds an empty inner dictionary on a miss, so even a read grows the
                // map.
                Add(key, new Dictionary<T2, T3>());
            }
            Dictionary<T2, T3> res;
            TryGetValue(key, out res);
            return res;
        }


    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> res;
        TryGetValue(key1, out res);
        if (res == null)
            return false;

        return res.ContainsKey(key2);

    }

}
