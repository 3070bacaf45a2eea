/*
 * Builds the app's root routing component in code. A Router looks for routable pages in this
 * assembly and in the assembly holding Component1. A matched page renders inside MainLayout, and
 * focus then moves to its first h1. An unmatched address shows an alert inside the same layout.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using SharedClient;
using SharedClient.Shared;

namespace Client
{
    public class Main : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The integer arguments are sequence numbers the renderer uses to diff trees, so each
            // call site keeps its own fixed constant.
            builder.OpenComponent<Router>(0);
            builder.AddAttribute(1, "AppAssembly", typeof(Main).Assembly);
            builder.AddAttribute(2, "AdditionalAssemblies", new[] { typeof(Component1).Assembly });
            builder.AddAttribute(3, "Found", (RenderFragment<RouteData>)(routeData => found =>
            {
                found.OpenComponent<RouteView>(4);
                found.AddAttribute(5, "RouteData", routeData);
                found.AddAttribute(6, "DefaultLayout", typeof(MainLayout));
                found.CloseComponent();
                found.AddMarkupContent(7, "\r\n        ");
                found.OpenComponent<FocusOnNavigate>(8);
                found.AddAttribute(9, "RouteData", routeData);
                // After each navigation, focus goes to the first element matching this CSS
                // selector.
                found.AddAttribute(10, "Selector", "h1");
                found.CloseComponent();
            }));
            builder.AddAttribute(11, "NotFound", (RenderFragment)(notFound =>
            {
                notFound.OpenComponent<LayoutView>(12);
                notFound.AddAttribute(13, "Layout", typeof(MainLayout));
                notFound.AddAttribute(14, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddMarkupContent(15, "<p role=\"alert\">Sorry, there's nothing at this address.</p>");
                }));
                notFound.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
