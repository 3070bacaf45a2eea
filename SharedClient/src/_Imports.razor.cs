/*
 * Renders nothing: the render method adds no frames, so placing this component produces no output.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SharedClient
{
    public class _Imports : ComponentBase
    {
        [Inject]
        private NavigationManager MyNavigationManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
        }
    }
}
