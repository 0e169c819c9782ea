*ANSI37, ANSI Polyethylene, Polypropylene
45, 0,0, 0,.125
135, 0,0, 0,.125
