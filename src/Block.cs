// A solid block; air is null.
public class Block {
}
