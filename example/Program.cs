using Example.Components;

var builder = WebApplication.CreateBuilder(args);
// Serves the libraries' static web assets (script, stylesheet, image) when run from the build output.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
