/*
 * Coordinates the two analysis graphs, superposition and master difference. Each has a view and a
 * view model created once in the constructor and kept in _graphDictionary under the keys
 * SuperPosition and Difference. GraphContent holds the current key, which GraphMain uses to pick
 * the view. CurrentGraph selects the graph by enum and asks for confirmation if drawing is in
 * progress. Draw status events from both child view models update _isGraphDrawing and are
 * forwarded through GraphDrawStatusChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Common = View.Common;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Charts.Differnce.MasterDiffGraphMain;
using View.Charts.SuperPosition.SuperPositionGraphMain;
using View.Properties;

/// <summary>
/// 基本グラフ処理
/// 1．グラフ表示
/// </summary>
namespace View.Charts.GraphMain;

public class GraphMainViewModel : ViewModelBase, IDisposable
{
    private EnumGraphType _currentGraph;

    public EnumGraphType CurrentGraph
    {
        get { return _currentGraph; }
        set
        {
            // Setting the same value does nothing; a change while a graph is drawing goes ahead
            // only if the user answers Yes.
            if (_currentGraph != value)
            {
                bool isChangeOk = false;
                if (_isGraphDrawing)
                {
                    var msgBoxResult = MiscLibrary.ShowYesNoMessageBox(ErrorType.ErrorTypeEnum.I0020, false);
                    if (msgBoxResult == MessageBoxResult.Yes)
                        isChangeOk = true;
                }
                else
                {
                    isChangeOk = true;
                }

                if (isChangeOk)
                {
                    // stopGraph is async void and returns at its 500 ms delay. So the switch and
                    // Load below run first, and the save and ResetDisplay of both graphs follow
                    // about half a second later.
                    stopGraph();
                    _currentGraph = value;
                    switch (_currentGraph)
                    {
                        case EnumGraphType.SuperPosition:
                            _superPositionGraphVM.Load();
                            // These strings must match the _graphDictionary keys and the cases in
                            // Load.
                            GraphContent = @"SuperPosition";
                            break;
                        case EnumGraphType.MasterDiffer:
                            _masterDiffGraphVM.Load();
                            GraphContent = @"Difference";
                            break;
                        // Any other graph type falls back to the superposition view without
                        // loading it.
                        default:
                            GraphContent = @"SuperPosition";
                            break;
                    }

                    App.logger.Info("Select {0}", _currentGraph.ToString());
                    // DetailMessage is computed from _currentGraph, so it is raised as well.
                    RaisePropertyChanged("CurrentGraph");
                    RaisePropertyChanged("DetailMessage");
                }
            }
        }
    }

    public string DetailMessage
    {
        get
        {
            string detail;
            switch (_currentGraph)
            {
                case EnumGraphType.SuperPosition:
                    detail = Resources.Analize_SuperPosition_Description;
                    break;
                case EnumGraphType.MasterDiffer:
                    detail = Resources.Analize_MasterCompare_Description;
                    break;
                default:
                    detail = "";
                    break;
            }

            return detail;
        }
        // The setter only raises a change notification; the text is always computed from
        // _currentGraph.
        private set { RaisePropertyChanged("DetailMessage"); }
    }

    private DelegateCommand<string> _changeContentCommand;

    public DelegateCommand<string> ChangeContentCommand
    {
        get
        {
            // Created on first access; it sets GraphContent straight from the parameter, without
            // the confirmation and stop steps that CurrentGraph performs.
            return _changeContentCommand ?? (_changeContentCommand = new DelegateCommand<string>(
                p => GraphContent = p as string, null));
        }
    }

    private string _graphContent;
    public string GraphContent
    {
        get { return _graphContent; }
        private set { base.SetProperty(ref this._graphContent, value); }
    }

    /// <summary>
    /// Points to the most recently constructed instance.
    /// </summary>
    public static GraphMainViewModel GraphWindowInstance { get; private set; }

    /// <summary>
    /// The same control instances are reused each time a view is shown, so their state carries
    /// across switches.
    /// </summary>
    Dictionary<string, Control> _graphDictionary = new Dictionary<string, Control>();

    bool _isGraphDrawing;
    private string _currentGraphName;

    public GraphMainViewModel()
    {
        _masterDiffGraphVM = new MasterDiffGraphMainViewModel();
        _masterDiffGraphVM.GraphDrawStatusChanged += GraphDrawStatusChangeReached;

        _superPositionGraphVM = new SuperPositionGraphMainViewModel();
        _superPositionGraphVM.GraphDrawStatusChanged += GraphDrawStatusChangeReached;

        // Each view gets its view model as DataContext here, before either one is shown.
        _superPositionGraph = new SuperPositionGraphMain
        {
            DataContext = _superPositionGraphVM
        };

        _masterDiffGraph = new MasterDiffGraphMain
        {
            DataContext = _masterDiffGraphVM
        };

        // The handler re-raises DetailMessage whenever the shared resource service reports a
        // change; Dispose removes it.
        ResourceService.Current.PropertyChanged += ResourceService_PropertyChanged;

        _graphDictionary.Clear();
        _graphDictionary.Add("SuperPosition", _superPositionGraph);
        _graphDictionary.Add("Difference", _masterDiffGraph);

        GraphWindowInstance = this;
    }

    /// <summary>
    /// グラフ表示
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public Control GetGraphView(string key)
    {
        // TryGetValue leaves value null for an unknown key, so callers get null rather than an
        // exception.
        _graphDictionary.TryGetValue(key, out var value);
        return value;
    }

    /// <summary>
    /// 画面内容ロード時処理
    /// </summary>
    public void Load()
    {
        // Only the graph named by GraphContent is loaded and reset; an unset or unknown value does
        // nothing.
        switch (GraphContent)
        {
            case "SuperPosition":
                _superPositionGraphVM.Load();
                _superPositionGraphVM.ResetDisplay();
                break;
            case "Difference":
                _masterDiffGraphVM.Load();
                _masterDiffGraphVM.ResetDisplay();
                break;
            default:
                break;
        }
    }

    public void UpdateSetting()
    {
        _superPositionGraphVM.SaveDisplaySetting();
        _masterDiffGraphVM.SaveDisplaySetting();
    }

    public void Unload()
    {
        stopGraph();
    }

    /// <summary>
    /// True only once both child view models report that drawing has stopped.
    /// </summary>
    public bool IsUnloadFinish()
    {
        return _superPositionGraphVM.IsStopDrawing() && _masterDiffGraphVM.IsStopDrawing();
    }

    private async void stopGraph()
    {
        _superPositionGraphVM.StopDrawGraph();

        _masterDiffGraphVM.StopDrawGraph();

        await Task.Delay(500);

        _superPositionGraphVM.SaveDisplaySetting();
        _masterDiffGraphVM.SaveDisplaySetting();

        this._superPositionGraphVM.ResetDisplay();
        this._masterDiffGraphVM.ResetDisplay();
    }

    private void GraphDrawStatusChangeReached(object sender, GraphDrawEventArgs e)
    {
        // Any status other than Stop counts as drawing, which makes a change of CurrentGraph ask
        // for confirmation.
        if (e.GraphStatus == DrawGraphStatus.EnumDrawGraphStatus.Stop)
            _isGraphDrawing = false;
        else
            _isGraphDrawing = true;

        _currentGraphName = e.GraphName;

        this.OnGraphDrawStatusChanged(e);
    }

    public event EventHandler<GraphDrawEventArgs> GraphDrawStatusChanged;    //GraphControllerとの連携

    protected virtual void OnGraphDrawStatusChanged(GraphDrawEventArgs e)
    {
        this.GraphDrawStatusChanged?.Invoke(this, e);
    }

    private MasterDiffGraphMain _masterDiffGraph;
    private MasterDiffGraphMainViewModel _masterDiffGraphVM;
    private SuperPositionGraphMain _superPositionGraph;
    private SuperPositionGraphMainViewModel _superPositionGraphVM;
    private bool _disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                ResourceService.Current.PropertyChanged -= ResourceService_PropertyChanged;

                // Clearing DataContext detaches each view from its view model before the view
                // models are disposed.
                _masterDiffGraph.DataContext = null;
                _masterDiffGraph = null;

                _superPositionGraph.DataContext = null;
                _superPositionGraph = null;

                _masterDiffGraphVM.Dispose();
                _superPositionGraphVM.Dispose();

                _graphDictionary.Clear();
            }

            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void ResourceService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        RaisePropertyChanged("DetailMessage");
    }
}
