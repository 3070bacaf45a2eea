// Stand-in for the app's MAUI host and its BlazorWebView, which can't be had here: it renders
// Client.Main as the interactive Blazor Server root, without prerendering, and hands it every
// address. --BaseAddress points the app at a notes service; without it the code's address stays.
using Client;
using ClientHost;
using MudBlazor.Services;
using SharedClient.Constants;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
AppConstants.BaseAddress = builder.Configuration["BaseAddress"] ?? AppConstants.BaseAddress;

var app = builder.Build();
app.MapStaticAssets();
app.UseAntiforgery();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(Main).Assembly, typeof(SharedClient.Component1).Assembly);
app.Run();
