namespace Client
{
/// <summary>
/// Empty render tree; this type carries only shared imports and draws nothing.
/// </summary>
public class _Imports : global::Microsoft.AspNetCore.Components.ComponentBase
{
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    }
}
}
