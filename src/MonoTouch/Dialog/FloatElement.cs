/*
 * Slider element: GetCell adds a UISlider limited to MinValue and MaxValue, and every ValueChanged
 * copies the slider's position into Value.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.Dialog
{
	//
	// Low-level element that binds to a float value and renders it
	// on screen
	//
	public class FloatElement : Element {
		public float Value, MinValue, MaxValue;
		UIImage Left, Right;
		UISlider slider;
		public int Precision;
		UILabel label;
		
		static NSString skey = null;

		/// <summary>
		/// The caption is empty, so the base cell shows no label text beside the slider.
		/// </summary>
		public FloatElement (float minValue, float maxValue, float value) : base (String.Empty)
		{
			MinValue = minValue;
			MaxValue = maxValue;
			Value = value;
		}

		public override UITableViewCell GetCell (UITableView tv)
		{
			var cell = base.GetCell (tv);
			// Drops the earlier slider's handler and image fields before a new slider replaces it.
			Dispose (true);
			slider = new UISlider { MinValue = MinValue, MaxValue = MaxValue, Value = Value };
			slider.ValueChanged += HandleChanged;
			cell.ContentView.AddSubview (slider);
			return cell;
		}

		protected override void Dispose (bool disposing)
		{
			if (slider != null){
				slider.ValueChanged -= HandleChanged;
				slider = null;
				Left = null;
				Right = null;
			}
		}
		
		void HandleChanged (object a, EventArgs b)
		{
			Value = slider.Value;
		}
	}
}
