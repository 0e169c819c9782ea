/*
 * Holds the netDxf document and the base point that derived drawing classes work from, and raises
 * PropertyChanged notifications. The constructor stores both values, then subscribes its own
 * overridable handler, so every OnPropertyChanged call reaches ClassBase_PropertyChanged as well
 * as outside listeners. CheckVariable is a validation hook for subclasses to override.
 */
using netDxf;
using System.ComponentModel;

namespace ExportDrawingDxf
{
    namespace DrawingClassBase
    {
        //機能
        //1.継承先でコンストラクタ処理終了時にCheckVariableでチェックが行われる入力欄及びチェックボタンを持つ
        //2.部品を配置する場所を算出できる
        //3.CheckVariableがTrueを返すとき、Drawを呼ぶことができる。
        //使い方
        //1.物件作成クラスで物件を作成するとき、物件を作成クラスを継承し、Drawの処理とドラフト部品のデフォルト作成処理を書く
        //2.基底クラスに物件作成に必要なドラフト部品のための配置場所の計算などを行い、ドラフト部品を作成して返す関数を作成し、
        //　物件作成クラスコンストラクト時現存DXFドキュメントに追加する
        //3.物件作成クラスで物件のドラフト部品のパラメーターを設定するためのUIを作成する。
        //  ユーザーインターフェースはチェックボタンとそれに非表示状態で接続された子の階層構造を作り、
        //  物件ドラフト作成クラスインスタンス時親が作成されているが子が自動的に作成されるように作成するようにし、
        //　バインドによる値の変化でパラメーターをチェックするメソッドを呼び、エラーが発生した場合Tureを返ししない。
        //4.その後Drawボタン又はDx2Exportボタンをユーザに呼び出せるように追加する。
        public class ClassBase : INotifyPropertyChanged
        {
            private DxfDocument _DxfDrawing;
            //＜ドラフト部品配置場所＞
            private netDxf.Entities.Point _BasePoint;
            /// <summary>
            /// The private setters mean both values can only be assigned here, and they raise no
            /// notification.
            /// </summary>
            public ClassBase(DxfDocument DxfDrawing, netDxf.Entities.Point BasePoint)
            {
                //DXFドキュメントを読込み
                this.DxfDrawing = DxfDrawing;
                //＜ドラフト部品配置場所の読み込み＞
                this.BasePoint = BasePoint;

                //プロパティチェンジイベントを登録
                PropertyChanged += ClassBase_PropertyChanged;
            }
            //物件作成クラスでオーバーライドする
            protected virtual void ClassBase_PropertyChanged(object sender, PropertyChangedEventArgs e) { }
            protected virtual bool CheckVariable()
            {
                // The base version returns true unconditionally, so a class that doesn't override
                // it passes every check.
                return true;
            }

            public DxfDocument DxfDrawing { get => _DxfDrawing; private set => _DxfDrawing = value; }
            protected netDxf.Entities.Point BasePoint { get => _BasePoint; private set => _BasePoint = value; }


            //プロパティが変更されたことを知らせるイベント
            public event PropertyChangedEventHandler PropertyChanged;
            //プロパティが変更されたことを知らせる開始
            protected virtual void OnPropertyChanged(string newName)
            {
                //名前を登録していればイベントを通知
                if (PropertyChanged != null)
                {
                    // The constructor's own subscription keeps this event non-null unless that
                    // handler is removed.
                    PropertyChanged(this, new PropertyChangedEventArgs(newName));
                }
            }
            //プロパティが変更されたことを知らせる終了
        }
    }
}
