// Stand-in for the GAF animation plugin: the namespaces disLong1206.cs imports and a
// GAFMovieClip whose calls play nothing, as nothing is drawn here.
using UnityEngine;

namespace GAF { internal class GAFNamespace { } }
namespace GAF.Assets { internal class GAFAssetsNamespace { } }
namespace GAF.Elements { internal class GAFElementsNamespace { } }
namespace GAF.Events { internal class GAFEventsNamespace { } }
namespace GAF.Masks { internal class GAFMasksNamespace { } }
namespace GAF.MovieClips { internal class GAFMovieClipsNamespace { } }
namespace GAF.Objects { internal class GAFObjectsNamespace { } }
namespace GAF.Utils { internal class GAFUtilsNamespace { } }

namespace GAF.Core
{
    public class GAFMovieClip : MonoBehaviour
    {
        public void play() { }

        public void pause() { }

        public void gotoAnimationByName(string name, bool loop) { }
    }
}
