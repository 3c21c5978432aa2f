using System.Drawing;
using View.Common.Enums;

namespace View.Settings.SimpleSetting.TrendGraph
{
    /// <summary>
    /// One row of the judgement chart: its label, where it is drawn and in which colour.
    /// </summary>
    public class ChartJudgment
    {
        public ChartJudgment(JudgmentResult.EnumJudgmentResult judgment, double positionY, Color lineColor)
        {
            EnumJudgment = judgment;
            PositionLabelY = positionY;
            PositionValueY = positionY;
            LineColor = lineColor;
            IsDisp = true;
            // The label is taken when the row is made, so rows made after a language change
            // carry the new text.
            Label = JudgmentResult.GetName(judgment);
        }

        /// <summary>判定種別</summary>
        public JudgmentResult.EnumJudgmentResult EnumJudgment { get; private set; }

        /// <summary>表示名</summary>
        public string Label { get; private set; }

        /// <summary>行ラベル・基準線の位置</summary>
        public double PositionLabelY { get; private set; }

        /// <summary>判定が成立している区間を描く位置</summary>
        public double PositionValueY { get; private set; }

        /// <summary>線の色</summary>
        public Color LineColor { get; private set; }

        /// <summary>表示するか</summary>
        public bool IsDisp { get; set; }
    }
}
