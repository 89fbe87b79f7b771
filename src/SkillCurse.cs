using UnityEngine;

namespace com.rg.VeldeTor
{
}
