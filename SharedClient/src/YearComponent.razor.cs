/*
 * Lists the available years as large clickable cards beneath a static title and a scrolling
 * notice. OnInitializedAsync loads the years from the BaseYear path, and each card shows a picture
 * over a coloured panel with the year's name. Clicking a card stores its id in
 * AppConstants.SelectedYear, which TrimesterComponent later reads to build its own request. It
 * then navigates to the trimester page for that id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using SharedClient.Constants;
using SharedClient.Models.Years;
using SharedClient.Services;

namespace SharedClient
{
   
    public class YearComponent : ComponentBase
    {
        [Inject]
        private NavigationManager MyNavigationManager { get; set; }
        [Inject]
        private NavigationManager UriHelper { get; set; }
        [Inject]
        private IJSRuntime jsRuntime { get; set; }
        private ApiServices apiServices;
        /// <summary>
        /// Iterated by the render tree. It holds an empty list from initialization until the
        /// request returns.
        /// </summary>
        private List<YearsResponseModel> MYYearsList;
        private string isDevice { get; set; }
        private bool mobile { get; set; }  
        public int screensize { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<h1>MBA SOLUTION(PU)</h1>\r\n<br>\r\n");
            builder.AddMarkupContent(1, "<marquee><div>\r\n        Commercialization of notes are strictly prohibited. contact@notes-author.example ™ Copyright©\r\n    </div></marquee>\r\n\r\n");
            builder.OpenComponent<MudPaper>(2);
            builder.AddAttribute(3, "Width", "300px");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudList<string>>(5);
                paperBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    // One card per year, in the order the service returned them. An empty list
                    // leaves the paper with an empty list inside.
                    foreach (var item in MYYearsList)
                    {
                        listBuilder.OpenComponent<MudListItem<string>>(7);
                        // Each iteration captures its own item, so a card reports its own id. The
                        // callback's receiver is this component, which re-renders after the click
                        // is handled.
                        listBuilder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ListTapped(item.id)));
                        listBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(itemBuilder => BuildYearItem(itemBuilder, item)));
                        listBuilder.CloseComponent();
                    }
                }));
                paperBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds one card: an outer borderless paper holding an image panel and a text panel. Its
        /// flex and wrap classes let the two panels sit on separate lines when they don't fit the
        /// 300px width.
        /// </summary>
        private static void BuildYearItem(RenderTreeBuilder builder, YearsResponseModel item)
        {
            builder.OpenComponent<MudPaper>(10);
            builder.AddAttribute(11, "Class", "d-flex align-content-center flex-wrap flex-grow-1 gap-4");
            builder.AddAttribute(12, "MaxWidth", "300px");
            builder.AddAttribute(13, "Width", "300px");
            builder.AddAttribute(14, "Height", "200px");
            builder.AddAttribute(15, "Elevation", 0);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<MudPaper>(17);
                contentBuilder.AddAttribute(18, "Class", "mud-theme-primary");
                contentBuilder.AddAttribute(19, "Width", "150px");
                contentBuilder.AddAttribute(20, "Height", "80px");
                contentBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(imageBuilder =>
                {
                    // The image is fixed at 150 by 80, matching the size of the paper that holds
                    // it.
                    imageBuilder.OpenComponent<MudImage>(22);
                    imageBuilder.AddAttribute(23, "Width", 150);
                    imageBuilder.AddAttribute(24, "Height", 80);
                    imageBuilder.AddAttribute(25, "Elevation", 25);
                    imageBuilder.AddAttribute(26, "Class", "rounded-lg ma-20");
                    imageBuilder.AddAttribute(27, "Fluid", true);
                    imageBuilder.AddAttribute(28, "Src", "./_content/SharedClient/notebookimg.jpg");
                    imageBuilder.AddAttribute(29, "Alt", "Swedish Farm House");
                    imageBuilder.CloseComponent();
                }));
                contentBuilder.CloseComponent();
                contentBuilder.AddMarkupContent(30, "\r\n                    ");
                contentBuilder.OpenComponent<MudPaper>(31);
                contentBuilder.AddAttribute(32, "Class", "py-16 d-flex flex-1 mud-theme-primary");
                contentBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(textPaperBuilder =>
                {
                    textPaperBuilder.OpenComponent<MudText>(34);
                    textPaperBuilder.AddAttribute(35, "Align", Align.Center);
                    // The year's name is the only per-item text. It is added as text content, so
                    // any markup characters in it are shown literally rather than parsed.
                    textPaperBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(37, item.yearName)));
                    textPaperBuilder.CloseComponent();
                }));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            apiServices = new ApiServices();
            // Assigned before the await because the first render happens while the request is
            // still pending.
            MYYearsList = new List<YearsResponseModel>();           
            // A null result becomes an empty list, so no cards appear instead of the render
            // failing.
            MYYearsList = await apiServices.Get<List<YearsResponseModel>>(AppConstants.BaseYear) ?? new List<YearsResponseModel>();
        }

        public async Task FindResponsiveness()
        {
           
        }

        private async void ListTapped(int selectedId)
        {
            // Stored first because TrimesterComponent builds its request from this static value
            // rather than from the route. For example, clicking year 2 leads it to request
            // BaseTrimester + "2".
            AppConstants.SelectedYear = selectedId;
            UriHelper.NavigateTo("/trimester/" + selectedId);
        }
    }
}
