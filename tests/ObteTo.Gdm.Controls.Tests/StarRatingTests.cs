/*
 * Simulates mouse input on StarRating by calling its non-public handlers through reflection, and
 * checks how clicks and direct assignments change Rating.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class StarRatingTests
    {
        // Moves the mouse over the star (13 pixels each) and releases the left button there.
        private static void Click(StarRating rating, int star)
        {
            // Star number star, counted from 1, spans 13 pixels. Its middle is therefore near 13 *
            // star - 6; star 4 gives x = 46.
            var e = new MouseEventArgs(MouseButtons.Left, 1, 13 * star - 6, 5, 0);
            foreach (var name in new[] { "OnMouseMove", "OnMouseUp" })
                typeof(StarRating).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rating, new object[] { e });
        }

        [Fact]
        public void AClickRatesTheStarAndAClickOnTheRatedStarLowersItByOne()
        {
            var rating = new StarRating();
            var changes = 0;
            rating.SelectionChanged += (s, e) => changes++;

            Click(rating, 4);
            Assert.Equal(4, rating.Rating);

            Click(rating, 4);
            Assert.Equal(3, rating.Rating);
            // SelectionChanged fires once per click: two clicks give two events.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void ARatingOutsideTheStarsIsIgnored()
        {
            var rating = new StarRating { MaxStars = 5, Rating = 2 };

            rating.Rating = 6;
            rating.Rating = -1;

            // 6 is above MaxStars and -1 is below zero, so both are ignored and 2 stays.
            Assert.Equal(2, rating.Rating);
        }
    }
}
