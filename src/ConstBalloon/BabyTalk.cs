/// <summary>
/// ダイアログ表示内容の定義
/// </summary>
namespace ConstBalloon
{
    /// <summary>
    /// Each rarity field holds a jagged array indexed [character][page][line]. Page 0 asks for a
    /// name, page 1 comes after the name is chosen and asks for talents, and page 2 is the
    /// farewell. The number of characters differs per field: NORMAL has eight, and Rare has four.
    /// The lines per page also differ, from two up to five, so a reader must use each inner array's
    /// Length rather than a fixed count. The fields are static readonly, which blocks reassigning
    /// the field, but the array elements themselves can still be changed.
    /// </summary>
    public static class BabyTalk
    {
        //会話シーン分け : 赤ちゃん数 : [動物色][会話ページ][それぞれのセリフ]
        public static readonly string[][][] NORMAL = new string[][][] { new string[][] { new string[] { "やっと俺の順番か", "一番 良い名前を 頼む" },
                                                                                      new string[] { "決まったか……\nおっと まだ 俺には 教えないでくれよ\nそれは 生まれてからの お楽しみに とっておくよ", "じゃあ 次は 俺に 最適な 才能を 割り振ってくれ" },
                                                                                      new string[] { "OK ありがとよ！ じゃあ ちょっくら 生まれてくるぜ！ 世話になったな", "あばよ" }
                                        },
                                        new string[][] { new string[] { "ついに私の順番ね", "一番 良い名前を お願い" },
                                                         new string[] {"決まったみたいね……\nうーん まだ 私には 教えないで欲しいな\n生まれた時 楽しみに とっておきたいの" , "じゃあ 次は 私に 最適な 才能を 割り振ってくれる" },
                                                         new string[] { "うん ありがとう じゃあ 生まれてくるね！" , "バイバイ" }
                                        },
                                        new string[][] { new string[] { "僕の順番ですね", "一番 良い名前を お願いします" },
                                                         new string[] {"決まりましたか……\nできれば まだ 僕には 教えないで下さい\nそれは 生まれてからの 楽しみに したいので" , "じゃあ 次は 僕に オススメの 才能を 割り振って下さい" },
                                                         new string[] { "はい ありがとうございます！ じゃあ 生まれてきますね" , "さようなら" }
                                        },
                                        new string[][] { new string[] { "う、うちの順番か……！", "一番 良い名前を 頼むで……" },
                                                         new string[] { "決まった……？\nちょ、ちょっと まだ うちには 教えんといて\n生まれてからの 楽しみに とって おきたいねん", "じゃあ 次は うちに オススメの 才能を 割り振ってくれるかな" },
                                                         new string[] { "うん 良い感じ！ じゃ ちょっと 生まれてくるな……", "バイバイ" }
                                        },
                                        new string[][] { new string[] { "よし 俺の 順番が 回ってきたな", "一番 良い名前を 頼むぜ" },
                                                         new string[] { "決まった みたいだな……\nおう 俺には 教えなくて 大丈夫だ\nそいつは 生まれてから お楽しみって やつだよ", "なら 次は 俺に 合いそうな 才能を 教えてくれ" },
                                                         new string[] { "よーし 完璧だな！ じゃあ まあ ちょっと 生まれに 旅立ってくるよ！", "さんきゅーな" }
                                        },
                                        new string[][] { new string[] { "よし わしの 順番じゃな", "一番 良い名前を 頼むぞい" },
                                                         new string[] { "ほー 出来たみたいじゃな\nあー 大丈夫じゃ わしには 教えてくれんでも いいよ\nどうせ 生まれてしまえば 分かることじゃ", "では 次は わしに 似合った 才能を 教えてくれるかの" },
                                                         new string[] { "よし なら そろそろ わしは 行くとするよ", "世話をかけたの！" }
                                        },
                                        new string[][] { new string[] { "うーん やっとぼくの 順番だねー", "一番 良い名前を お願いだよー" },
                                                         new string[] { "決まったー？\nあー それは ぼくには 教えてくれなくても いいよー\n生まれた あとの お楽しみだねー", "じゃあ 次は ぼくに 合ってそうな 才能を 教えてくれるかなー" },
                                                         new string[] { "うん 出来たねー じゃあ 色々 ありがとうー いってくるねー", "ばいばーい" }
                                        },
                                        new string[][] { new string[] { "ついに あたいの 順番やね", "一番 良い名前を 頼むわ" },
                                                         new string[] { "決まったみたいやね\nあかん あかん あたいには まだ 教えんといて\nごめんな それは 生まれてから 知りたい 気持ちやねん", "ほな 次は あたいに 似合いの 才能を 教えてもらっても ええかな" },
                                                         new string[] { "うんうん 良い感じやね！ ほな ちょっと 生まれてこよかな…… 色々 ありがとさん", "さいならやで" }
                                        } };
        /// <summary>
        /// Four characters. For the first three, page 0 has three lines and for the fourth it has
        /// two. The farewell page ranges from two lines for the third character to four for the
        /// fourth, so Rare[3][2].Length is 4.
        /// </summary>
        public static readonly string[][][] Rare = new string[][][] { new string[][] { new string[] { "俺の 順番か…", "結構 待ったな…", "考えつく限り 最高の名前を 頼む…" },
                                                                                     new string[] { "出来たか……？ 俺には はっきり言って 名前の 良し悪しは 分からない だが あんたを 信じるよ…", "才能も 頼む…" },
                                                                                     new string[] { "あんたに 頼んだことが 正解だったか これから 生まれて 確かめてくるよ…", "またな…" }
                                       },
                                       new string[][] { new string[] { "わ、わたくしの 順番ですね", "け、けっこう かかりますのね", "最高の 名前を 頼みますわ" },
                                                        new string[] {"き きまったみたい ですわね……\nええと その わたくしには まだ 教えないで 貰える かしら\n生まれた時 楽しみに とっておきたいの" , "じゃあ 次は わたくしに 最適な 才能を 割り振ってくださる" },
                                                        new string[] { "あ… もう 出来たのね…… ええと ありがとう と 言っておくわ" , "じゃあ 生まれてくるわね…… 変な 人生だったら 承知しないわよ", "ありがと" }
                                       },
                                       new string[][] { new string[] { "よっしゃー やっとかー", "かなり 待ったでー" , "一番 ええやつ 頼むで" },
                                                         new string[] {"もう 決まったんかー はやいなー ええ感じ やろうなー 信じてるでー" , "ついでや 才能の 方も 頼むで" },
                                                         new string[] { "よーし 終わったな！ 色々 ありがとさん 生まれるのが 楽しみや" , "ほなな" }
                                        },
                                       new string[][] { new string[] { "わわわ、わたしの 順番！！", "一番 良いなまえ おねがいします！" },
                                                        new string[] {"き、きまりました？ わわ、わたしに 似合ってますか？ 信じてますよ！" , "あ！ 才能も おねがいします！" },
                                                        new string[] { "で、できましたね！ これで 全部……\nあとは 生まれる だけですね……" , "え、えと じゃあ 行きたいと 思います 色々…… ありがとう ございました", "じゃ、じゃあ" ,"さよならです！！" }
                                        } };
        /// <summary>
        /// Two characters. Each has two lines on pages 0 and 1 and three lines on the farewell
        /// page.
        /// </summary>
        public static readonly string[][][] SRare = new string[][][] {
            new string[][] { new string[] { "ついに きたなー", "俺に ふさわしい名前 頼む" },
                             new string[] { "おーし もう 覚悟は 出来てる！ どんな奴でも だいじょうぶ だいじょうぶ！！ ", "次は 才能も 頼む！" },
                             new string[] { "おー ついにかー 出来てしまったかー よし いくぞ！" ,"だいじょうぶ だいじょうぶ 覚悟決めた！","よし！ さいなら！" }
                    },
                    new string[][] { new string[] { "順番！ 待ってました！","ほんと 最高でベストな名前 おねがいします！" },
                                     new string[] { "出来ました！？ 最高の 奴ですよね 信じてますよ！", "後は 才能ですね！ おねがいします！" },
                                     new string[] { "はい！ オッケーですね！ 分かりました 後は もう 生まれるだけですね", "ちょっと 緊張ですけど 行ってきます！ ありがとうございました！！" , "では また！" }
                    }
        };
        /// <summary>
        /// One character, so only index 0 is valid in the first dimension. The farewell page has
        /// four lines, and one of them holds a \n, which splits the text inside a single bubble
        /// rather than adding a line. The trailing comma after the last page adds no element.
        /// </summary>
        public static readonly string[][][] SSRare = new string[][][] {
            new string[][] { new string[] { "色々 探したけど ココが一番だって 聞いてね", "一番 良い名前を 頼むよ" },
                             new string[] { "決まった みたいだね まあ キミと キミを選んだ 僕を 信じてるよ","才能の方も 頼むよ" },
                             new string[] { "出来たか…… いや いざ ここまで くると 意外と 緊張する ものだね", "僕に 限っては ないと 思っていたけど…… みんな こんなもの なのかな", "言っていても 仕方ないか……\nでは 新たな 門出と いくよ","ありがとう" },
            }
        };
        /// <summary>
        /// One character with three, two and three lines on its pages. The \n in the second
        /// greeting line breaks within one bubble.
        /// </summary>
        public static readonly string[][][] SSSRare = new string[][][] {
            new string[][] { new string[] { "探しましたよ！", "やっと ここまで 着きました！ 最高の 転生所だと 聞いています\nよろしくお願いしますね", "一番の 名前を おねがいします！" },
                                     new string[] { "決まりましたか 私に 何が出来るか わかりませんが 良い お名前を 頂けた分 きっちり お返ししたいと 思います","才能も 決めて 頂けるんでしたね お願いします" },
                                     new string[] { "ありがとうございます ここからは 私次第という わけですね", "折角 最高の 転生所で 最高の 名前を 頂いたの ですから 頑張りますよ","では 行ってきます" }
            }
        };
        /// <summary>
        /// One character with two, two and three lines. Page 1 opens with a line of only ellipses,
        /// which is still counted as a line.
        /// </summary>
        public static readonly string[][][] ExRare = new string[][][] {
            new string[][] { new string[] { "ここか…", "名前を もらおうか…" },
                             new string[] { "…… …… ……", "才能を もらおうか…" },
                             new string[] { "やっと……","ふ……","じゃあな……" }            }
        };
        /// <summary>
        /// One character with three, two and two lines. Its farewell page ends on an unfinished
        /// sentence, so that text stands as the final line of the dialogue.
        /// </summary>
        public static readonly string[][][] ExpRare = new string[][][] {
            new string[][] { new string[] { "おい！ 来てやったぞ", "ふふ…", "この 俺が 来ることの 意味が 分かるか？" },
                             new string[] { "おい！？ 聞いているのか！？", "この 俺が 来た ということの 重大性が 分かっていない ようだな……" },
                             new string[] { "いいだろう 貴様に 教えてやる", "そう あれは――" }
            }
        };
        /// <summary>
        /// One character with three, two and three lines. Its farewell page closes with a single
        /// line of thanks.
        /// </summary>
        public static readonly string[][][] ExppRare = new string[][][] {
            new string[][] { new string[] { "ここが 例の…", "なるほど… そうですか…", "では あなたに 私の 名をつける 権利を 与えましょう" },
                             new string[] { "そう それで 良い…", "さあ 次は 私に 才能を 与えなさい" },
                             new string[] { "……","では 最後に ひとつ 私から あなたへ","―感謝を。" }
            }
        };
        /// <summary>
        /// One character with three, two and five lines. The five-line farewell is the longest page
        /// shape in the file, shared with RibonRare and NezumiRare.
        /// </summary>
        public static readonly string[][][] NekoRare = new string[][][] {
            new string[][] { new string[] { "ここですね！", "ふふふー きちゃいました", "良い 名前！ おねがいです！" },
                             new string[] { "できましたかー？", "じゃあ 次は 才能ですね！" },
                             new string[] { "わー ありがとうございます！", "…… ……","あっ おしまいですか！？ みじかい……","じゃあ！ じゃあ！ バイバイ なんですね！","うー バイバイです！" }
            }
        };
        /// <summary>
        /// One character with two, three and five lines. The extra second line on page 1 shifts the
        /// talent request to index 2.
        /// </summary>
        public static readonly string[][][] RibonRare = new string[][][] {
            new string[][] { new string[] { "き、きてあげたわよ！", "良い 名前じゃ ないと だめなん だからね！" },
                             new string[] { "きちんと 良い 名前に してくれた……？", "ほんとに……？","じゃ、じゃあ 次は 才能ね……！" },
                             new string[] { "も、もう できたの！？", "えーと その……","ありがと…","じゃあ 行ってくるね","バイバイ！" }
            }
        };
        /// <summary>
        /// One character with two, three and four lines. As in RibonRare, the talent request sits
        /// at index 2 of page 1, not index 1.
        /// </summary>
        public static readonly string[][][] GaoRare = new string[][][] {
            new string[][] { new string[] { "きたがおー！", "いちばん 良い 名前を たのむがおー！" },
                             new string[] { "あ おわったん ですか！？", "じゃ、じゃあ","次は 才能も お願い しますがおー" },
                             new string[] { "え、あ… できましたか…？", "あ、ありがとう がおー","じゃあ 行ってくるがおー","バイバイがおー" }
            }
        };
        /// <summary>
        /// One character with two, two and four lines. Every line uses the same sentence-ending
        /// word, like the verbal tics in GaoRare.
        /// </summary>
        public static readonly string[][][] KumaRare = new string[][][] {
            new string[][] { new string[] { "きたくま！", "いちばん 良い 名前を たのむくま！" },
                             new string[] { "とっても いいかんじくま！", "じゃあ 次は 才能も お願いくま！" },
                             new string[] { "できたくま…？", "ありがとうくま！","じゃあ 行ってくるくま","バイバイくまー" }
            }
        };
        /// <summary>
        /// One character with three, three and five lines, the most lines of any single-character
        /// entry in BabyTalk.
        /// </summary>
        public static readonly string[][][] NezumiRare = new string[][][] {
            new string[][] { new string[] { "わーい！", "ここですねー！", "なまえ！ 良いなまえ！ おねがいですー" },
                             new string[] { "わーい！ やりましたー！", "なまえ もらいましたー","じゃあ 次は 才能！ 才能を おねがいします！" },
                             new string[] { "わーい！", "ありがとうございますー！","ふふー へへー …… …… うれしいですー！","え！？ もう お別れですか…？ そうですか…","うー バイバイですー！" }
            }
        };
    }

    /// <summary>
    /// 新ゲーム時の会話を定義
    /// </summary>
    public static class NewGameTalk
    {
        public static readonly string[] Talk = new string[] { "はじめまして 私は アインと いいます","これから よろしく お願いしますね","じゃあ どんどん お仕事 進めちゃいましょう！",
                                                              "\u3000\u3000……\u3000\u3000","\u3000…………\u3000","………………",
                                                              "えっ 何をしたら いいのか？ ですか…","そ、そか そうですよね まだ 何も 説明して いません でしたね",
                                                              "ええと… 説明しますね！ ここは そろそろ 現世で 生まれそうな 赤ちゃん達が 集まる 転生所です",
                                                              "そろそろ 生まれるかなー という 赤ちゃんは みんな ここで 名前を もらって 生まれていくんです",
                                                              "なので ここでの お仕事というのは 赤ちゃんたちに 名前を 与えてあげる ことです",
                                                              "なまえって とっても 重要ですよね！",
                                                              "なんとなんと なまえで 人生の 半分以上は 決まって しまうと 言われて いるんですよ！！",
                                                              "ということで 一人ひとりの 赤ちゃん達に ぴったりな 良い 名前を 考えて上げて 欲しいんです",
                                                              "それに もし ここから 生まれていった 赤ちゃんが 現世で たくさん 活躍して お金を 稼ぐと……",
                                                              "その稼ぎに 応じて なんと 私達にも お金が 貰えるのです！！",
                                                              "日本円で！！！",
                                                              "ここから 現世で 偉人に なるような 赤ちゃんを いっぱい送り出して いっぱい儲けましょう！！！",
                                                              "ということで 一番良い名前を頼みます！ ", string.Empty };
    }

    public static class StartDisplayTalk
    {
        /// <summary>
        /// This is a tip pointing to the settings button at the lower right as a way to lighten the
        /// game's load. It is also placed inside Talk below.
        /// </summary>
        public static readonly string InitialTalk="ゲームが 重かったり 止まったり する時は 右下の 設定ボタンから 少しだけ軽く できるかも しれません";

        /// <summary>
        /// The pool has 23 entries, with InitialTalk at index 14. Static field initializers run in
        /// textual order, so InitialTalk is already assigned here; if the two declarations were
        /// swapped, this slot would hold null. Unlike NewGameTalk and NextGameTalk, this array has
        /// no trailing string.Empty.
        /// </summary>
        public static readonly string[] Talk = new string[] { "どんどん 行きましょう","次の お客さんが 待ってますよ！",
                                                              "私は アイン です！",
                                                              "赤ちゃんが 押し寄せて 来ています……","外まで 順番待ちの 赤ちゃんが たくさん……",
                                                              "儲けますよーー！！",
                                                              "赤ちゃんには 生まれる前から 才能の 高い子が いるみたいです","才能の 高い 赤ちゃんは 評判の良い 転生所に 集まる みたいです",
                                                              "赤ちゃんが 現世の 色々な 分野で 活躍すると この転生所の 評判も 上がりますね！",
                                                              "私の 報告スピードは いつでも 変えられますよ！ 右下の 設定ボタンです！",
                                                              "お仕事 お疲れ様です","名前だけ じゃなくて 才能も 重要みたいです！",
                                                              "赤ちゃんの ここでの 見た目は 仮の姿です 現世では 新しい 人間として 生まれ変わりますよ！ ",
                                                              "転生所の 看板娘 アインです！ ……なんてっ",StartDisplayTalk.InitialTalk,
                                                              "一生に 一度の ことなので 赤ちゃんは 転生所の 評判に 敏感です","評判が 落ちないように 頑張りましょう！",
                                                              "おしごとー おしごとー",
                                                              "ほんとうに 色々な 赤ちゃんが 来るように なりましたね",
                                                              "業界ＮＯ１ 転生所の アインです！ えへん",
                                                              "殿堂入り……","更に 高みを 目指しましょう！",
                                                              "何もかも みな なつかしい…… なんて！" };
    }

    public static class NextGameTalk
    {
        public static readonly string[][] Talk = { new string[] {"聞いてください！",
                                                                "ここから 旅立っていった 赤ちゃんたちが 色々な 分野で 活躍して お金を 稼いでくれた おかげで",
                                                                "この転生所の 評判が どんどん 上がっている らしいんです！",
                                                                "評判を 聞きつけて なんだか 今までとは ちょっと違う 赤ちゃんも 来ているみたいですよ！",
                                                                "なんだか うれしいですね！！",
                                                                "この調子で どんどん 評判を あげていきましょう！ おー！", string.Empty },
                                                   new string[] {"聞いてください！","なんと この 転生所が 今注目の オススメ転生所 として 紹介されている らしいです",
                                                                "うれしいですね！！！","これも きっと 今までの 赤ちゃんたちが 様々な ジャンルの 業界で 活躍して くれた おかげですね","かんしゃです！！！",
                                                                "せっかく 上がった 評判が 下がらないように これからも 頑張って いきましょう！ おー！", string.Empty},
                                                   new string[] { "聞いてください！", "ついに この転生所が 転生するならココ！ 最新 オススメ転生所 ランキングで ＴＯＰ３に 入りました！", "へへー 実は わたし まいにち チェックしてたんですよー",
                                                                  "この評判を 聞きつけて きっと また 赤ちゃんが 増えますよ","お仕事 頑張らなくちゃですね！",
                                                                  "どんどん 稼いで どんどん 評判を 上げていきましょう！ おー！",string.Empty},
                                                   new string[] { "聞いてください！", "なんと なんと ついに やってしまいました……", "そうです！ オススメ ランキング １位 獲得です！！ やったー！",
                                                                  "ワー ワー", "\u3000\u3000……\u3000\u3000", "ごめんなさい ちょっと 喜びすぎて しまいました……",
                                                                  "それは そうと 最近は 業界の 人も ここの 名付けセンスを 参考に している らしいですよ！",
                                                                  "この評判を 維持出来るよう これからも 頑張っていきましょう！ おー！",string.Empty},
                                                   new string[] { "す、すごい……", "どこの 誰に 聞いても 転生するなら あそこの 転生所だと 言われます", "もう 不動の 業界ＮＯ１ 転生所ですよ！",
                                                                  "\u3000\u3000……\u3000\u3000", "なんだか ここまで来ると すごすぎて 怖いですね", "きっと もう テキトーに お仕事しても 誰にも バレないですよ……",
                                                                  "\u3000\u3000……\u3000\u3000", "でもでも そんな事 いっていたら ダメですよね！", "まだまだ 上を 目指すのです！！！",
                                                                  "これからも 頑張って いきましょう！！ おー！",string.Empty},
                                                   new string[] { "聞いてください！", "さっき 転生所協会の 人の話を 盗み聞き…… いえっ 小耳に 挟んだのですが", "なんと この転生所の 功績が 認められて 転生所の 殿堂に 入るかも という 話が あるらしいですよ！",
                                                                  "転生所の 殿堂に 入るという ことは 歴代全ての 転生所の 中でも この 転生所が とってもすごい 転生所だと 認められた という ことです！", "とっても すごい ことですよ！",
                                                                  "すごい すごい！", "ワー ワー", "\u3000\u3000……\u3000\u3000", "ごめんなさい ちょっと 浮かれ過ぎて しまいました……", "私の せいで 評判を 落としては いけないですね！ 気を引き締めて お仕事 していかなくちゃ！",
                                                                  "よーし この調子で 頑張りましょう！ おー！",string.Empty},
                                                   new string[] { "わーい わーい", "やりました ついに 転生所の 殿堂入りを 果たしました", "現役の 転生所が 殿堂入り するのは 史上初の 快挙なんですよ！", "すごい すごい！", "わーい わーい",
                                                                  "もう 向かう ところ敵なし という 感じですね！", "きっと このまま どこまでも いくことが できますよ！！", "これからも 頑張っていきましょう！ おー！",string.Empty},
                                                   new string[] { "\u3000\u3000……\u3000\u3000", "はじめて ここから 生まれ 旅立っていった 赤ちゃんを 憶えてますか？", "実は あれが わたし だったんです……", "\u3000\u3000……\u3000\u3000",
                                                                  "ごめんなさい うそです", "でも…… 本当に あの時の ことが ウソみたいに 思えてしまいます……", "まさか ここまで これるなんて…", "なんだか これまでのこと 全部 夢だったんだよと 言われても 信じてしまいそうです",
                                                                  "でも きっと まだまだ 満足 してないですよね！", "これからも ずーっと 一緒に 頑張っていきましょう！", "せーのっ", "おー！",string.Empty}
        };
    }
}
