/*
 * Routable Blazor component at /About whose render tree is one static markup heading; the
 * framework injects its two NavigationManager properties on creation.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SharedClient.Pages
{
    [Route("/About")]
    public class AboutApp:ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>AboutApp</h3>");
        }

        [Inject]
        NavigationManager MyNavigationManager { get; set; }

        [Inject]
        NavigationManager NavManager { get; set; }
    }
}
