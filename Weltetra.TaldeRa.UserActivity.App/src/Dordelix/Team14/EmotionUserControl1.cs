/*
 * Shows one emotion as a button with a picture and a caption, and reports clicks on it. Setting
 * Emotion looks up both the picture and the caption by the enum value's name in two resource
 * managers, and passes the picture through Image, which shrinks it to fit. A click raises
 * EmotionClick with the emotion that is currently set.
 */
namespace Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14 {
	using System;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	public partial class EmotionUserControl1 : UserControl {

		public EmotionUserControl1() {
			this.InitializeComponent();
			this.button1.Click += this.onClickEmotion;
		}

		public event EmotionEventHandler EmotionClick;

		protected virtual void onClickEmotion(object sender, EventArgs ea) {
			if (EmotionClick != null)
				EmotionClick(this, this.emotion);
		}

		private EmotionState emotion;
		public EmotionState Emotion {
			get { return this.emotion; }
			set {
				this.emotion = value;
				Object o = Smiles.ResourceManager.GetObject(value.ToString());
				// The emotion field is already updated at this point, but the picture and caption
				// keep their earlier values when this throws.
				if (o == null)
					throw new InvalidOperationException("image "+value.ToString()+" is not in resurse file");
				Image = (Image)o;
				button1.Text = SmileTranslation.ResourceManager.GetString(value.ToString());
			}
		}

		public Image Image {
			get { return this.button1.Image; }
			set {
				// Only the height is checked, and an oversized picture is redrawn as an h×h
				// square. For example, with the 59-pixel designer button, h is 56, so a
				// 128-pixel-high picture becomes 56×56 and a 40-pixel one is used as is.
				int h = button1.Height-3;
				if (h < value.Height) {
					Image newImage = new Bitmap(h, h);
					using(Graphics g = Graphics.FromImage(newImage)) {
						g.DrawImage(value, 0, 0, h, h);
					}
					button1.Image = newImage;
				} else {
					button1.Image = value;
				}
			}
		}

		public override string Text {
			get { return button1.Text; }
			set { this.button1.Text = value; }
		}
	}
}
