using System;
using System.Runtime.InteropServices;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	[ComVisible(true)]
	public class SkinLayer : Layer
	{
		public SkinLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Paint comes from the skin sequence first, so effects and overrides run afterwards and
		/// act on the skinned colours rather than being replaced by them.
		/// </summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			// The skinning layer only changes the paint elements of the
			// SceneGraph if the color model is CustomSkin. Effects and
			// overrides are applied in every case.
			ColorAppearance colorApp = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);

			if (colorApp.ModelStyle == Shared.Styles.ColorModels.CustomSkin)
			{
				SkinAppearance skinApp = (SkinAppearance)component.GetChartAppearance(ChartAppearanceTypes.Skin);
				this.FillSceneGraphPaintElement(scene, skinApp);
			}

			EffectsAppearance local_EffectsAppearance = (EffectsAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Effects);
			this.FillSceneGraphEffects(scene, local_EffectsAppearance);

			OverrideAppearance local_OverrideAppearance = (OverrideAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.Override);
			this.FillSceneGraphOverride(scene, local_OverrideAppearance);
		}

		private void FillSceneGraphOverride(SceneGraph scene, OverrideAppearance overrides)
		{
			if(overrides.Enabled == true)
			{
				foreach(Override oRide in overrides.Overrides)
				{
					if(oRide.Enabled == true)
						oRide.Apply(scene);
				}
			}
		}

		internal void FillSceneGraphEffects(SceneGraph scene, EffectsAppearance effects)
		{
			if(effects.Enabled)
			{
				foreach(IEffect effect in effects.Effects)
				{
					// Effects that are not Effect instances have no Enabled flag, so they always
					// apply while the effects appearance is enabled.
					if(effect is Effect == false || ((Effect)effect).Enabled == true)
						effect.Apply(scene);
				}
			}
		}

		private void FillSceneGraphPaintElement(SceneGraph scene, SkinAppearance skinApp)
		{
			PaintElementCollection sequence = skinApp.GetElements();

			// An empty sequence would make the modulo below divide by zero, so skinning is skipped
			// entirely.
			if (sequence == null || sequence.Count == 0 || scene == null || scene.Count == 0) 
				return;

			foreach (object o in scene)
			{
				Text t = o as Text;
				// Text is recoloured only when it belongs to an icon legend, so ordinary labels
				// keep their own paint.
				if (o is PrimitiveShape || o is Symbol || (t != null && t.Layer is IconLegendLayer))
				{
					Primitive primitive = (Primitive)o;

					// if this is the scrollbar, dont override its PE
					if (primitive.Path != null)
					{
						if (primitive.Path.IndexOf("ScrollBar")>-1)
							continue;
					}

					// preserve the original pe for use with legends, otherwise
					// we lose the stroke scaling people have come to love in V2
					PaintElement oldPE = primitive.PE;

					// apply the override paint element or the clone of it if necessary
					if ((primitive.Caps & PCaps.Skin) != 0)
					{
						if (skinApp.ApplyRowWise)
						{
							if (primitive.Row >= 0)
								primitive.PE = sequence[primitive.Row % sequence.Count];
						}
						else
						{
							if (primitive.Column >= 0)
								primitive.PE = sequence[primitive.Column % sequence.Count];
						}
						

						if ((primitive.Caps & PCaps.NoFill) != 0)
						{
							// Clone before changing opacity, because the sequence element is
							// shared by every primitive assigned to it.
							primitive.PE = primitive.PE.Clone();
							primitive.PE.FillOpacity = 0;
						}

						// V2 stroke scaling for legends
						if (primitive.Path!=null && primitive.Path.IndexOf("Legend") > -1)
						{
							if (oldPE != null)
							{
								// Clone again so restoring the legend stroke width does not change
								// the shared sequence element.
								primitive.PE = primitive.PE.Clone();
								primitive.PE.StrokeWidth = oldPE.StrokeWidth;
							}
						}
					}					
				}
			}
		}
	}
}
