/*
 * Shows a question with a list of clickable answers inside a rounded gray border. Answer controls
 * are created on demand and reused: Set fills as many as the new question needs and hides the
 * rest. Every Answer routes its left click through one static handler that reports the answer's
 * Number. Shared styles, built once in the static constructor, give the answers their look and
 * their gold hover color.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace GameMaps
{
    public class QuestionArea : IPanelAttachable
    {
        public class Answer : Border
        {
            private TextBlock inner;
            public int Number { get; }

            /// <summary>
            /// This counter is static, so numbering runs across every Answer created in the
            /// process; Number matches an answer's index in a QuestionArea's list only if no other
            /// Answer was built before it.
            /// </summary>
            static int counter = 0;
            public Answer(string text = "")
            {
                Number = counter++;
                this.Style = _answer_border_style;
                inner = new TextBlock() { Text = text, Style = _answer_text_style, FontSize = 16 };
                this.Child = inner;

                this.MouseLeftButtonDown += Answer_Click;
            }

            public string Text
            {
                get { return inner.Text; }
                set { inner.Text = value; }
            }
        }

        /// <summary>
        /// The event is static, so setting a handler on one QuestionArea replaces it for the
        /// answers of every QuestionArea.
        /// </summary>
        static event System.Action<int> mouseHandler;

        private StackPanel panel = new StackPanel();
        private PictureLibrary picsLib;
        private Border border;
        private TextBlock Question;
        private List<Answer> answers;

        private static Style _answer_border_style;
        private static Style _answer_text_style;

        static QuestionArea()
        {
            _answer_border_style = new Style();
            _answer_border_style.Setters.Add(new Setter() { Property = Border.BackgroundProperty, Value = Brushes.YellowGreen });
            _answer_border_style.Setters.Add(new Setter() { Property = Border.CornerRadiusProperty, Value = new CornerRadius(5) });
            _answer_border_style.Setters.Add(new Setter() { Property = Border.MarginProperty, Value = new Thickness(5) });

            // While the pointer is over an answer, this trigger overrides the YellowGreen
            // background with Gold, and leaving restores it.
            Trigger hoverTrigger = new Trigger() { Property = Border.IsMouseOverProperty, Value = true };
            hoverTrigger.Setters.Add(new Setter() { Property = Border.BackgroundProperty, Value = Brushes.Gold });
            _answer_border_style.Triggers.Add(hoverTrigger);

            _answer_text_style = new Style();
            _answer_text_style.Setters.Add(new Setter() { Property = TextBlock.MarginProperty, Value = new Thickness(5) });
            _answer_text_style.Setters.Add(new Setter() { Property = TextBlock.FontFamilyProperty, Value = new FontFamily("Book Antiqua, Cambria, Times New Roman") });
            _answer_text_style.Setters.Add(new Setter() { Property = TextBlock.TextWrappingProperty, Value = TextWrapping.Wrap });

        }

        public QuestionArea(PictureLibrary pictureLibrary)
        {
            picsLib = pictureLibrary;

            answers = new List<Answer>();

            border = new Border
            {
                Margin = new System.Windows.Thickness(10),
                CornerRadius = new System.Windows.CornerRadius(5),
                Background = System.Windows.Media.Brushes.LightGray,

            };
            Question = new TextBlock
            {
                Margin = new System.Windows.Thickness(5),
                FontSize = 18,
                FontFamily = new System.Windows.Media.FontFamily("Book Antiqua, Cambria, Times New Roman"),
                TextWrapping = TextWrapping.Wrap

            };
            panel.Children.Add(Question);

            border.Child = panel;
        }

        private static void Answer_Click(object sender, MouseButtonEventArgs e)
        {
            mouseHandler((sender as Answer).Number);
        }

        public void SetMouseClickHandler(System.Action<int> _mouseClickHandler)
        {
            mouseHandler = _mouseClickHandler;
        }

        public void AttachToPanel(Panel g)
        {
            g.Children.Add(border);
        }

        public void DeattachFromPanel(Panel p)
        {
            p.Children.Remove(border);
        }
        public void Hide()
        {
            // Hiding the inner panel hides the question and answers but leaves the border and its
            // background in place.
            panel.Visibility = System.Windows.Visibility.Hidden;
        }

        public void Show()
        {
            panel.Visibility = System.Windows.Visibility.Visible;
        }

        public void SetBackground(string background)
        {
            var source = picsLib.GetPictureData(background) as BitmapImage;
            // TileMode.None draws the picture once rather than repeating it across the border.
            var b = new ImageBrush(source);
            b.TileMode = TileMode.None;
            border.Background = b;
        }

        public void Set(string _question, params string[] _answers)
        {
            Question.Text = _question;

            // Missing Answer controls are appended to both the list and the panel, so the two stay
            // in the same order after the question text.
            if (_answers.Length > answers.Count)
            {
                for (int i = answers.Count; i < _answers.Length; i++)
                {
                    answers.Add(new Answer(""));
                    panel.Children.Add(answers[i]);
                }
            }

            for (int i = 0; i < _answers.Length; i++)
            {
                answers[i].Text = _answers[i];
                answers[i].Visibility = System.Windows.Visibility.Visible;
            }

            // Surplus answers from a longer earlier question are Hidden, not removed, so they keep
            // their space and can be reused. Example: after a four-answer question, Set with two
            // answers updates answers 0 and 1 and hides 2 and 3; a later five-answer call adds one
            // new Answer.
            for (int i = _answers.Length; i < answers.Count; i++)
            {
                answers[i].Visibility = System.Windows.Visibility.Hidden;
            }
        }


    }
}
