/*
 * Lays out every page as a left sidebar holding a navigation menu, next to a main article area
 * where the routed page content goes. The render tree is built by hand. A MudPaper wraps a
 * MudNavMenu whose child content comes from BuildNavLinks, while the article receives Body. Each
 * plain HTML element carries the same scope attribute so the layout's isolated stylesheet rules
 * apply to it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace SharedClient.Shared
{
    public class MainLayout : LayoutComponentBase
    {
        /// <summary>
        /// Each plain element opened here gets this attribute with no value, and the scoped CSS
        /// selectors for this layout match on it. An element left without it loses the layout's
        /// styles; the MudBlazor components don't receive it.
        /// </summary>
        private const string ScopeAttribute = "b-5kbecbfzhu";

        [Inject]
        private NavigationManager MyNavigationManager { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per source position so the renderer can match frames
            // between renders. The nested fragments continue the same numbering, 12 to 28, rather
            // than restarting.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "page");
            builder.AddAttribute(2, ScopeAttribute);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", "background-image:none;background-color:white;");
            builder.AddAttribute(5, "class", "sidebar");
            builder.AddAttribute(6, ScopeAttribute);
            builder.OpenComponent<MudPaper>(7);
            builder.AddAttribute(8, "Width", "250px");
            builder.AddAttribute(9, "Class", "d-inline-flex py-3");
            builder.AddAttribute(10, "Elevation", 0);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudNavMenu>(12);
                paperBuilder.AddAttribute(13, "Class", "mud-width-full");
                // The static BuildNavLinks method is converted to a RenderFragment here; it needs
                // no instance state.
                paperBuilder.AddAttribute(14, "ChildContent", (RenderFragment)BuildNavLinks);
                paperBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n\t");
            builder.OpenElement(30, "main");
            builder.AddAttribute(31, ScopeAttribute);
            builder.OpenElement(32, "article");
            builder.AddAttribute(33, "class", "content px-4");
            builder.AddAttribute(34, ScopeAttribute);
            // Body is the page currently routed through this layout, and it is the only content in
            // the tree that varies.
            builder.AddContent(35, Body);
            builder.CloseElement();
            builder.CloseElement();
            // Closes article, main and the outer page div in that order; every open needs a
            // matching close or the tree is malformed.
            builder.CloseElement();
        }

        /// <summary>
        /// Adds a divider, a Dashboard link to the app root and an external About link. The icons
        /// are MudBlazor's Material icons, which are SVG path markup.
        /// </summary>
        private static void BuildNavLinks(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDivider>(15);
            builder.AddAttribute(16, "Class", "my-2");
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n                ");
            builder.OpenComponent<MudNavLink>(18);
            builder.AddAttribute(19, "Href", "/");
            builder.AddAttribute(20, "Icon", Icons.Material.Filled.Dashboard);
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(22, "Dashboard")));
            builder.CloseComponent();
            builder.AddMarkupContent(23, "\r\n                ");
            builder.OpenComponent<MudNavLink>(24);
            builder.AddAttribute(25, "Href", "http://notes-author.example/notes-owner-mba-solutions/");
            builder.AddAttribute(26, "Icon", Icons.Material.Filled.Storage);
            builder.AddAttribute(27, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(28, "About")));
            builder.CloseComponent();
        }
    }
}
