/*
 * Shows the terms of the previously chosen year as a clickable list, each row with a picture and
 * the term's name. OnInitializedAsync fetches the terms from a path built from the shared
 * SelectedYear value. Clicking a row records its id in SelectedTrimester and navigates to that
 * term's subject page. The list starts empty, so the render that happens before the request
 * completes shows nothing rather than failing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using SharedClient.Constants;
using SharedClient.Models.Trimester;
using SharedClient.Services;


namespace SharedClient
{
    public class TrimesterComponent : ComponentBase
    {
        [Inject]
        private NavigationManager MyNavigationManager { get; set; }
        [Inject]
        private NavigationManager UriHelper { get; set; }
        private ApiServices apiServices;
        /// <summary>
        /// Null until OnInitializedAsync runs. The render tree iterates it directly, so it must
        /// hold a list before the first render.
        /// </summary>
        private List<TrimesterResponseModel> MYTrimesterList;


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            builder.AddAttribute(1, "Width", "300px");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                paperBuilder.OpenComponent<MudList<string>>(3);
                paperBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(listBuilder =>
                {
                    foreach (var item in MYTrimesterList)
                    {
                        listBuilder.OpenComponent<MudListItem<string>>(5);
                        // foreach gives each iteration its own item, so each row's handler passes
                        // that row's id. The callback targets this component, which re-renders
                        // after the handler runs.
                        listBuilder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ListTapped(item.id)));
                        listBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(itemBuilder => BuildTrimesterItem(itemBuilder, item)));
                        listBuilder.CloseComponent();
                    }
                }));
                paperBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds one row: a floated-left image and, floated right, the term name added as text
        /// content.
        /// </summary>
        private static void BuildTrimesterItem(RenderTreeBuilder builder, TrimesterResponseModel item)
        {
            builder.OpenElement(8, "div");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "style", "float:left;");
            builder.OpenComponent<MudImage>(11);
            builder.AddAttribute(12, "Fluid", true);
            builder.AddAttribute(13, "Src", "./_content/SharedClient/background.png");
            builder.AddAttribute(14, "Width", 200);
            builder.AddAttribute(15, "Height", 200);
            builder.AddAttribute(16, "Alt", "Swedish Farm House");
            builder.AddAttribute(17, "Class", "rounded-lg");
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n    ");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "style", "float:right;");
            builder.AddContent(21, item.semName);
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            apiServices = new ApiServices();
            // Set to an empty list before the await because the component first renders while the
            // request is still pending, and the foreach would throw on null.
            MYTrimesterList = new List<TrimesterResponseModel>();
            // The request path is BaseTrimester followed by the year id, so year 3 requests
            // BaseTrimester + "3". A null result falls back to an empty list.
            MYTrimesterList = await apiServices.Get<List<TrimesterResponseModel>>(AppConstants.BaseTrimester + AppConstants.SelectedYear.ToString()) ?? new List<TrimesterResponseModel>();
        }

        /// <summary>
        /// Stores the chosen term, which the subject and notes pages read, then opens its subjects.
        /// </summary>
        private async void ListTapped(int selectedId)
        {
            // Written before NavigateTo so the target page finds the new id when it initializes.
            AppConstants.SelectedTrimester = selectedId;
            UriHelper.NavigateTo("/Subject/" + selectedId);
        }
    }
}
