// The example's spec for the sample scene 'test'.
using System;

[Serializable]
public class SampleSpec : Gunpowder
{
	public override void run()
	{
		describe("the sample scene", (Action)delegate
		{
			beforeEach((Action)delegate
			{
				// Each test starts from a freshly loaded 'test' scene, the only scene the host can
				// build; any other name is logged as an error and gives an empty scene.
				loadScene("test");
			});
			it("moves the player forward", (Action)delegate
			{
				Select("player").simulate().axis("forward", 5, (Action)delegate
				{
					// The host puts the player at the origin, so this expects the 'forward'
					// simulation to have carried it 0.5 along x, to within 0.001.
					expect(Select("player")).toHavePosition(0.5f, 0f, 0f, 0.001f);
				});
			});
			it("hides the ball when Fire1 is pressed", (Action)delegate
			{
				expect(Select("ball")).toBeVisible();
				Select("ball").simulate().buttonPress("Fire1", 1, (Action)delegate
				{
					expect(Select("ball")).toBeHidden();
				});
			});
			it("hides the box when h is pressed", (Action)delegate
			{
				Select("box").simulate().keyPress("h", 1, (Action)delegate
				{
					expect(Select("box")).toBeHidden();
				});
			});
		});
	}
}
