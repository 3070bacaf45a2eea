// Part of the host stand-in (see Program.cs): the HTML document that loads the styles and scripts
// and renders Main, which routes in the browser as it did in the BlazorWebView.
using Client;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace ClientHost
{
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<!DOCTYPE html>");
            builder.OpenElement(1, "html");
            builder.AddMarkupContent(2, "<head><meta charset=\"utf-8\"><base href=\"/\">"
                + "<link href=\"_content/MudBlazor/MudBlazor.min.css\" rel=\"stylesheet\">"
                + "<link href=\"_content/SharedClient/MainLayout.css\" rel=\"stylesheet\"></head>");
            builder.OpenElement(3, "body");
            // MudBlazor's theme: the palette and typography variables its components are styled by.
            builder.OpenComponent<MudThemeProvider>(4);
            builder.CloseComponent();
            builder.OpenComponent<Main>(5);
            builder.AddComponentRenderMode(new InteractiveServerRenderMode(prerender: false));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "<script src=\"_content/MudBlazor/MudBlazor.min.js\"></script>"
                + "<script src=\"_framework/blazor.web.js\"></script>");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Matches every address, so each one reaches Main, which shows its own alert where no page
    /// has the address.
    /// </summary>
    [Route("/{*path}")]
    public class AnyAddress : ComponentBase
    {
    }
}
