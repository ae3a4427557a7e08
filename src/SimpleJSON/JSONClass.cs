using UnityEngine;

namespace SimpleJSON
{
}
