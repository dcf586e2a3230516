/*
 * An empty common base of Line and Circle, which lets all figures share one type.
 */
namespace EvklidFunctions {

    public class EvklidObject {

        public EvklidObject() {
        }
    }

}
