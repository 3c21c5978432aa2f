/*
 * View model for the superposition analysis page. It owns one SuperPositionGraphViewModel per tab,
 * restores their settings from App.MTool in Load and writes them back in saveChartSetting. Load
 * builds the tab view models on the first call and reuses them afterwards, applying the settings
 * again each time. It then exposes the first four as TabVm1 to TabVm4 and lets only the selected
 * tab draw. Judgment result names are pushed to every tab from setTriggerName, and again whenever
 * ResourceService raises PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using View.Charts.BaseGraph;
using View.Charts.BaseGraphMain;
using View.Charts.SuperPosition.SuperPositionGraph;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;

namespace View.Charts.SuperPosition.SuperPositionGraphMain
{
    /// <summary>
    /// View model of a SuperPosition graph page.
    /// </summary>
    public class SuperPositionGraphMainViewModel : BaseGraphMainViewModel
    {

        #region "private variable"

        /// <summary>
        /// Gets or sets a value indicating whether this instance is load.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is load; otherwise, <c>false</c>.
        /// </value>
        private bool _isLoad { get; set; }

        #endregion

        #region "public methods"

        /// <summary>
        /// Initializes a new instance of the <see cref="SuperPositionGraphMainViewModel" /> class.
        /// </summary>
        public SuperPositionGraphMainViewModel()
        {
            _graphName = View.Properties.Resources.Analize_SuperPosition;
            _currentGraphFunction = GraphFunctionType.SuperPosition;

            // Resource changes make every tab apply its judgment result again, so
            // JudgmentResultName is fetched again.
            ResourceService.Current.PropertyChanged += ResourceService_PropertyChanged;

            _isLoad = false;
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ResourceService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ResourceService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Before the first Load there are no tab view models, so the event is ignored.
                if (_graphVMList == null)
                {
                    return;
                }

                // Cast throws if any item is not a SuperPositionGraphViewModel; Load adds only
                // that type.
                foreach (var data in _graphVMList.Cast<SuperPositionGraphViewModel>())
                {
                    data.SetJudgeResult(_analysisSettingsInfo.StartTriggerSettings);
                }
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
        }

        /// <summary>
        /// Performs this instance.
        /// </summary>
        public void Load()
        {

            // The tab properties are cleared before base load() runs and are assigned again at the
            // end of Load.
            TabVm1 = null;
            TabVm2 = null;
            TabVm3 = null;
            TabVm4 = null;
            load();

            // 前回設定の解析パラメータ情報-状態復元用
            _analysisSettingsInfo = App.MTool.GetSuperPositionSetting();

            if (!_isLoad)
            {
                _graphVMList = new ObservableCollection<BaseGraphViewModel>();

                // AcSettings must hold at least TAB_MAX entries, one per tab index.
                for (int tabNum = 0; tabNum < TAB_MAX; tabNum++)
                {
                    SuperPositionGraphViewModel vm = new SuperPositionGraphViewModel(tabNum);
                    vm.SetAnalysisChartSettingInfo(_analysisSettingsInfo.AcSettings[tabNum]);
                    vm.InitViewInfo();
                    _graphVMList.Add(vm);
                }

                _isLoad = true;
            }
            else if (_graphVMList != null)
            {
                // On later loads the same instances are kept: each is cleared, given the reloaded
                // settings and initialised again, and its tab's master data is cleared in
                // App.MTool.
                for (int tabNum = 0; tabNum < TAB_MAX; tabNum++)
                {
                    _graphVMList[tabNum].ClearViewInfo();
                    _graphVMList[tabNum].SetAnalysisChartSettingInfo(_analysisSettingsInfo.AcSettings[tabNum]);
                    _graphVMList[tabNum].InitViewInfo();
                    App.MTool.ClearMasterData(tabNum);
                }
            }

            // The fixed indices 0 to 3 need TAB_MAX of at least 4; otherwise these lines throw.
            TabVm1 = _graphVMList[0];
            TabVm2 = _graphVMList[1];
            TabVm3 = _graphVMList[2];
            TabVm4 = _graphVMList[3];

            for (int tabNum = 0; tabNum < TAB_MAX; tabNum++)
            {
                // Only the view model at SelectTab may draw: SelectTab 2 enables index 2 and
                // disables 0, 1 and 3.
                _graphVMList[tabNum].PermitDrawGraph = (SelectTab == tabNum);
            }

            setTriggerName();
        }

        /// <summary>
        /// 判定結果タブの内容設定処理
        /// </summary>
        private protected override void setTriggerName()
        {
            // The base call runs first, so the _triggerNameInfo copied to each tab below reflects
            // it.
            base.setTriggerName();

            if (_graphVMList != null)
            {
                foreach (var vm in _graphVMList.Cast<SuperPositionGraphViewModel>())
                {
                    vm.TrigerNameInfo = _triggerNameInfo;
                    vm.SetJudgeResult(_analysisSettingsInfo.StartTriggerSettings);
                }
            }
        }

        /// <summary>
        /// グラフ設定 情報保存
        /// </summary>
        /// <returns>result</returns>
        protected override bool saveChartSetting()
        {
            if (_graphVMList == null)
            {
                // With no tab view models nothing is written and the save counts as successful.
                return true;
            }

            foreach (BaseGraphViewModel vm in _graphVMList)
            {
                // Settings are stored by each view model's TabNumber, not by its position in the
                // list.
                int index = vm.TabNumber;

                _analysisSettingsInfo.AcSettings[index].CHAnalize = vm.MeasChannel.ChannelNumber;
                _analysisSettingsInfo.AcSettings[index].MasterFileName = vm.GetMasterFilePath();
                _analysisSettingsInfo.AcSettings[index].MasterFlag = vm.IsDisplayCriteria;
                _analysisSettingsInfo.AcSettings[index].Cursor1Pos = vm.CursorPosition1;
                _analysisSettingsInfo.AcSettings[index].Cursor2Pos = vm.CursorPosition2;
                _analysisSettingsInfo.AcSettings[index].StatisticsType = (int)vm.SelectFeaturesType;
                // DisplayMethod is always saved as 0.
                _analysisSettingsInfo.AcSettings[index].DisplayMethod = 0;    // 表示メソッド

                // 測定波形グラフスケール
                _analysisSettingsInfo.AcSettings[index].MeasuredXScale = vm.GetMeasuredXScale();
                _analysisSettingsInfo.AcSettings[index].MeasuredYScale = vm.GetMeasuredYScale();
                // 特徴値グラフスケール
                _analysisSettingsInfo.AcSettings[index].StatisticsXScale = vm.GetFeatureXScale();
                _analysisSettingsInfo.AcSettings[index].StatisticsYScale = vm.GetFeatureYScale();

                _analysisSettingsInfo.AcSettings[index].MeasuredYCenter = vm.MeasuredYCenter;    // 測用グラフ用Y方向中心
                _analysisSettingsInfo.AcSettings[index].StatisticsYCenter = vm.StatisticsYCenter;    // 特徴値グラフ用Y方向中心
            }

            // The settings are saved once after every tab has been copied; on failure E0017 is
            // logged with this method's name and false is returned.
            if (!ChartUtil.SaveAnalysisSettings(_analysisSettingsInfo, _currentGraphFunction))
            {
                MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0017, MethodBase.GetCurrentMethod().Name, "Error on SaveAnalysisSettings");
                return false;
            }

            return true;
        }

        #endregion

    }
}
