/*
 * When the component wakes, it logs the characters of someString in a random order, one character
 * per console line.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestScrip : MonoBehaviour
{
    public string someString;

    /// <summary>
    /// Draws a random slot from the remaining indices and removes it, so each character is used
    /// exactly once; "abc" gives its three letters in any order, and an empty string gives an empty
    /// list.
    /// </summary>
    public List<char> MakeAnagram(string s)
    {
        char[] chars = s.ToCharArray();
        var result = new List<char>();

        var indexesAvailable = new List<int>();
        for (var i = 0; i < chars.Length; i++)
        {
            indexesAvailable.Add(i);
        }

        while (indexesAvailable.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so index is always valid.
            var index = Random.Range(0, indexesAvailable.Count);
            result.Add(chars[indexesAvailable[index]]);
            indexesAvailable.RemoveAt(index);
        }

        return result;
    }

    private void Awake()
    {
        var anagram = MakeAnagram(someString);

        foreach (var c in anagram)
        {
            Debug.Log(c);
        }
    }
}
