/*
 * Tests the builder scene's icon maker and two TextMeshPro input validators. The icon tests size
 * the icon camera, mark one rendered pixel through the static Camera.onPostRender hook, and check
 * the cropped texture, the sprite's size and pivot, and where the first part is left. The finally
 * block clears the hook so other tests in the shared engine never see it. The validator tests feed
 * Validate one character at a time, with text and caret passed by ref.
 */
using Assets.Scripts.Parts;
using TMPro;
using UnityEngine;
using Xunit;

public class IconAndFieldTests
{
    private readonly BuilderScene scene = new BuilderScene();

    [Theory]
    [InlineData(400, 200, 100, 0)]
    [InlineData(200, 400, 0, 100)]
    public void IconIsTheSquareAtTheCentreOfTheCamerasFrame(int width, int height, int squareX, int squareY)
    {
        Host.Frame();
        scene.IconCamera.pixelWidth = width;
        scene.IconCamera.pixelHeight = height;
        // Marks the corner of the centre square in what the camera renders into.
        RenderTexture rendered = null;
        // For 400×200 the centre square is 200 wide and starts at x 100, so the mark goes at index
        // 0×400+100; for 200×400 it starts at y 100, index 100×200. ReadPixels copies that square
        // to the texture's origin, so the mark shows up at pixels[0].
        Camera.onPostRender = camera => (rendered = RenderTexture.active).pixels[squareY * width + squareX] = 7;
        try
        {
            var texture = scene.Icons.CreateTexture();
            Assert.Equal((200, 200), (texture.width, texture.height));
            Assert.Equal(7, texture.pixels[0]);
            // The render textures are released once read.
            var textureTarget = rendered;
            scene.Icons.CreateSprite();
            Host.Frame();
            Assert.True(textureTarget == null && rendered == null);
        }
        finally
        {
            Camera.onPostRender = null;
        }
    }

    [Fact]
    public void TextureMovesTheFirstPartToTheOriginAndSpriteLeavesIt()
    {
        var spawn = new Vector3(2f, 0f, 0f);
        Host.Set(scene.Builder, "spawnPos", spawn);
        Host.Frame();
        var legs = Object.FindObjectOfType<Legs>();

        var sprite = scene.Icons.CreateSprite();
        Assert.Equal((480f, 480f), (sprite.rect.width, sprite.rect.height));
        // The pivot is scaled by the 480 rect in Sprite.Create, so a centred pivot gives 240 on
        // each axis.
        Assert.Equal(new Vector2(240f, 240f), sprite.pivot);
        Assert.Equal(spawn, legs.transform.position);

        scene.Icons.CreateTexture();
        Assert.Equal(legs.name, scene.Icons.GetItemName());
        Assert.Equal(new Vector3(0f, 0f, 0f), legs.transform.position);
        Assert.Equal(150f, legs.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void DigitFieldAppendsDigitsAndRefusesOthers()
    {
        var validator = new TMP_DigitValidator();
        string text = "12";
        int caret = 2;
        Assert.Equal('3', validator.Validate(ref text, ref caret, '3'));
        Assert.Equal((char)0, validator.Validate(ref text, ref caret, 'a'));
        Assert.Equal(("123", 3), (text, caret));
    }

    [Fact]
    public void PhoneFieldFormatsTheNumberAndRefusesNonDigits()
    {
        var validator = new TMP_PhoneNumberValidator();
        string text = "";
        int caret = 0;
        foreach (var ch in "5551234567") validator.Validate(ref text, ref caret, ch);
        Assert.Equal(("(555) 123-4567", 14), (text, caret));

        Assert.Equal((char)0, validator.Validate(ref text, ref caret, '-'));
        Assert.Equal(("(555) 123-4567", 14), (text, caret));
    }

    [Theory]
    [InlineData("(555", "(555) 1", 7)]
    [InlineData("(555)", "(555) 1", 7)]
    [InlineData("(555) 123", "(555) 123-1", 11)]
    public void PhoneFieldCompletesTextCutShortInsideASeparator(string text, string completed, int caret)
    {
        int pos = text.Length;
        Assert.Equal('1', new TMP_PhoneNumberValidator().Validate(ref text, ref pos, '1'));
        Assert.Equal((completed, caret), (text, pos));
    }
}
