/*
 * Declares an empty Sqlite class with no members or behaviour.
 */
using UnityEngine;
using com.melvotor.Sqlite; 

namespace com.melvotor.Sqlite
{
    public class Sqlite
    {

    }
}
