/*
 * Lets code holding a plain ComponentBase ask for its children. A C1View forwards to its own
 * GetChildren with the same flags, while any other component, or null, yields nothing, not even
 * itself.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace C1.Blazor.Core
{
    internal static class ComponentBaseEx
    {
        internal static IEnumerable<ComponentBase> GetChildren(this ComponentBase view, bool includeSelf = true, bool recursive = true)
        {
            if (!(view is C1View c1View))
                yield break;
            
            foreach (var child in c1View.GetChildren(includeSelf, recursive))
                yield return child;
        }
    }
}
