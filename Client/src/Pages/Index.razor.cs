using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SharedClient;

namespace Client.Pages
{
    /// <summary>
    /// The app's start page: the year list, where browsing begins and where the Back chip of the
    /// term page and the sidebar's Dashboard link lead.
    /// </summary>
    [Route("/")]
    public class Index : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<YearComponent>(0);
            builder.CloseComponent();
        }
    }
}
