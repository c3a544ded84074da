/*
 * Adds each instance to a static list on Start, then runs SpriteText's Start.
 */
using System.Collections.Generic;
public class GlobalText : SpriteText {
    private static List<GlobalText> _instances = new List<GlobalText>();

    public override void Start() {
        _instances.Add(this);
        base.Start();
    }
}
