using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace C1.Blazor.Core
{
    // Intentionally left empty, no lines should be added here!
    public class _Imports
    {
        protected void Execute()
        {
        }
    }
}
