// Scene "UI" (scene 0): the menu. Its objects, components and wiring are the tree in UI.scene.
public static class SceneUI
{
	public static void Build() { SceneBuilder.Build(SceneBuilder.Spec("UI.scene")); }
}
