// Stand-in for the Hardware library: the program creates it and calls nothing on it.
public class Hardware {
}
