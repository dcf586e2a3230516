using System.Collections.Generic;
using UnityEngine;

public class UpdateScript : MonoBehaviour
{
    private readonly List<UpdateScriptSupport> supports = new List<UpdateScriptSupport>();

    public void Add(UpdateScriptSupport support)
    {
        supports.Add(support);
    }

    // Inputs come before what is built on them, so one pass redraws everything in order.
    void Update()
    {
        supports.RemoveAll(support => !support.Update());
    }
}
