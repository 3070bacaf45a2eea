/*
 * Renders a fixed heading and two lines of greeting text as one block of static markup, with no
 * parameters or changing state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SharedClient
{
    public class Component1 : ComponentBase
    {
        [Inject]
        private NavigationManager MyNavigationManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h3>Component1</h3>\r\nHello there, \r\nThis is shared Client Library\r\n\r\n\r\n");
        }
    }
}
