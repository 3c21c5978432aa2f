/*
 * Manages the master difference screen, with one MasterDiffGraphViewModel per tab for TAB_MAX
 * tabs. The first four are exposed as TabVm1 to TabVm4. The first Load builds the view models from
 * the saved analysis settings. Later loads reuse the same instances: each is cleared, given its
 * settings again and re-initialised, and its master data is dropped. After loading, only the view
 * model for the selected tab may draw. saveChartSetting writes each view model's state back into
 * the settings entry for its tab number and saves the settings.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using View.Charts.BaseGraph;
using View.Charts.BaseGraphMain;
using View.Charts.Differnce.MasterDiffGraph;
using View.Common.Enums;
using View.Common.Lib;
using View.Properties;

namespace View.Charts.Differnce.MasterDiffGraphMain
{
    public class MasterDiffGraphMainViewModel : BaseGraphMainViewModel
    {
        /// <summary>
        /// ロード済みフラグ
        /// </summary>
        private bool _isLoad { get; set; }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public MasterDiffGraphMainViewModel() : base()
        {
            _graphName = Resources.Analize_MasterCompare;
            _currentGraphFunction = GraphFunctionType.Difference;
            _isLoad = false;
        }

        /// <summary>
        /// 解析設定情報をもとにViewmodelに記録
        /// </summary>
        public void Load()
        {
            TabVm1 = null;
            TabVm2 = null;
            TabVm3 = null;
            TabVm4 = null;
            load();
            // AcSettings is indexed by tab number, so it needs at least TAB_MAX entries.
            _analysisSettingsInfo = App.MTool.GetMasterDiffrenceSetting();
            if (!_isLoad)
            {
                _graphVMList = new ObservableCollection<BaseGraphViewModel>();
                for (int i = 0; i < TAB_MAX; i++)
                {
                    // The loop index is passed to the constructor as the tab number.
                    var viewmodel = new MasterDiffGraphViewModel(i);
                    viewmodel.SetAnalysisChartSettingInfo(_analysisSettingsInfo.AcSettings[i]);
                    // InitViewInfo reads the chart settings, so SetAnalysisChartSettingInfo must
                    // come before it.
                    viewmodel.InitViewInfo();    //グラフ設定情報を初期化する。
                    _graphVMList.Add(viewmodel);
                }
                _isLoad = true;
            }
            else
            {
                if (_graphVMList != null)
                {
                    for (int i = 0; i < TAB_MAX; i++)
                    {
                        _graphVMList[i].ClearViewInfo();
                        _graphVMList[i].SetAnalysisChartSettingInfo(_analysisSettingsInfo.AcSettings[i]);
                        _graphVMList[i].InitViewInfo();    //グラフ設定情報を初期化する。
                        // Reloading also drops each tab's master data, so stale master data does
                        // not carry over to the new settings.
                        App.MTool.ClearMasterData(i);
                    }
                }
            }
            // The four tab properties read indexes 0 to 3, so the list must hold at least four
            // view models.
            TabVm1 = _graphVMList[0];
            TabVm2 = _graphVMList[1];
            TabVm3 = _graphVMList[2];
            TabVm4 = _graphVMList[3];
            for (int i = 0; i < TAB_MAX; i++)
            {
                // Only the view model whose index equals SelectTab may draw. For example, with
                // SelectTab 2 only the third view model gets true.
                _graphVMList[i].PermitDrawGraph = (SelectTab == i);
            }
            setTriggerName();
        }

        /// <summary>
        /// チャート設定をセーブする
        /// </summary>
        /// <returns>true:保存成功、false:保存失敗</returns>
        protected override bool saveChartSetting()
        {
            // With no view models there is nothing to write, so the method reports success without
            // saving.
            if (_graphVMList == null) { return true; }
            foreach (var vm in _graphVMList)
            {
                int tabNo = vm.TabNumber;
                _analysisSettingsInfo.AcSettings[tabNo].CHAnalize = vm.MeasChannel.ChannelNumber;
                _analysisSettingsInfo.AcSettings[tabNo].MasterFileName = vm.GetMasterFilePath();
                _analysisSettingsInfo.AcSettings[tabNo].MasterFlag = vm.IsDisplayCriteria;
                _analysisSettingsInfo.AcSettings[tabNo].Cursor1Pos = vm.CursorPosition1;
                _analysisSettingsInfo.AcSettings[tabNo].Cursor2Pos = vm.CursorPosition2;
                _analysisSettingsInfo.AcSettings[tabNo].StatisticsType = (int)vm.SelectFeaturesType;
                // DisplayMethod is always saved as 1, whatever the view model holds.
                _analysisSettingsInfo.AcSettings[tabNo].DisplayMethod = 1;
                _analysisSettingsInfo.AcSettings[tabNo].MeasuredXScale = vm.GetMeasuredXScale();
                _analysisSettingsInfo.AcSettings[tabNo].MeasuredYScale = vm.GetMeasuredYScale();
                // The difference X scale is taken from the measured X scale, matching InitPlot,
                // which gives the difference plot the measured X limits.
                _analysisSettingsInfo.AcSettings[tabNo].DifferenceXScale = vm.GetMeasuredXScale();
                _analysisSettingsInfo.AcSettings[tabNo].DifferenceYScale = vm.GetDiffYScale();
                _analysisSettingsInfo.AcSettings[tabNo].StatisticsXScale = vm.GetFeatureXScale();
                _analysisSettingsInfo.AcSettings[tabNo].StatisticsYScale = vm.GetFeatureYScale();
                _analysisSettingsInfo.AcSettings[tabNo].MeasuredYCenter = vm.MeasuredYCenter;
                _analysisSettingsInfo.AcSettings[tabNo].DifferenceYCenter = vm.DifferenceYCenter;
                _analysisSettingsInfo.AcSettings[tabNo].StatisticsYCenter = vm.StatisticsYCenter;
            }

            // If saving fails, E0017 is logged and false is returned. The settings object has
            // already been updated in memory.
            if (!ChartUtil.SaveAnalysisSettings(_analysisSettingsInfo, _currentGraphFunction))
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0017, MethodBase.GetCurrentMethod()!.Name, "Error on SaveAnalysisSettings", true);
                return false;
            }
            return true;
        }
    }
}
