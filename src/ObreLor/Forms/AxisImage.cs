/*
 * Holds an image with a position and recolours its drawn pixels to a chosen axis colour,
 * rebuilding the image and its Graphics on each colour change.
 */
using System.Drawing;

namespace ObreLor.Forms;

public class AxisImage
{
	private int x;

	private int y;

	private Graphics g;

	private Image image;

	private Color axisColor;

	public int X => x;

	public int Y => y;

	public Graphics G => g;

	public Image Image => image;

	public Color AxisColor => axisColor;

	public AxisImage(Image image, int x, int y, Color newColor)
	{
		this.image = image;
		this.g = Graphics.FromImage(image);
		this.x = x;
		this.y = y;
		axisColor = newColor;
		SetColor(newColor);
	}

	public void SetColor(Color newColor)
	{
		axisColor = newColor;
		UpdateAxis();
	}

	private void UpdateAxis()
	{
		// Works on a copy and recolours every pixel that has any non-zero channel, leaving pure
		// black untouched; a Graphics taken earlier from G still targets the old image.
		Bitmap bitmap = new Bitmap(image);
		for (int i = 0; i < bitmap.Height; i++)
		{
			for (int j = 0; j < bitmap.Width; j++)
			{
				Color pixel = bitmap.GetPixel(j, i);
				if (pixel.R > 0 || pixel.G > 0 || pixel.B > 0)
				{
					bitmap.SetPixel(j, i, AxisColor);
				}
			}
		}
		image = bitmap;
		g = Graphics.FromImage(image);
	}
}
