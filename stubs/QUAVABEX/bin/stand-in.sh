# Shared part of the stand-ins in this folder for the product's native build tools (resource
# compiler, Pascal and C++ compilers, linker, librarian, assembler), which can't be had. Each tool
# script sources this file. The stand-ins take the tool's command line, report the directives that
# make a compiler speak (#error/#warning, {$MESSAGE ERROR|WARN|HINT|FATAL '...'}, .ERR/.WARN) and
# missing inputs as message lines in the tool's format, and write the output file the task expects.
# They compile nothing.

# scan FILE KIND ERRFMT WARNFMT HINTFMT: prints one line per directive (format args: file, line,
# text); exits 1 when an error was reported. KIND is c, pas or asm.
scan() {
    awk -v q="'" -v f="$1" -v kind="$2" -v efmt="$3" -v wfmt="$4" -v hfmt="$5" '
    function say(fmt, text) { printf fmt "\n", f, FNR, text }
    kind == "c" && /^[ \t]*#[ \t]*error/ { t = $0; sub(/^[ \t]*#[ \t]*error[ \t]*/, "", t); say(efmt, t); e++ }
    kind == "c" && /^[ \t]*#[ \t]*warning/ { t = $0; sub(/^[ \t]*#[ \t]*warning[ \t]*/, "", t); say(wfmt, t) }
    kind == "pas" && match($0, "[{][$]MESSAGE +[A-Z]+ +" q "[^" q "]*" q "[}]") {
        d = substr($0, RSTART, RLENGTH); k = d; sub(/^[{][$]MESSAGE +/, "", k); sub(/ .*/, "", k)
        t = d; sub("^[^" q "]*" q, "", t); sub(q "[}]$", "", t)
        if (k == "ERROR" || k == "FATAL") { say(efmt, t); e++ } else if (k == "WARN") say(wfmt, t); else say(hfmt, t)
    }
    kind == "asm" && toupper($1) == ".ERR" { t = $0; sub(/^[ \t]*[^ \t]+[ \t]*/, "", t); say(efmt, t); e++ }
    kind == "asm" && toupper($1) == ".WARN" { t = $0; sub(/^[ \t]*[^ \t]+[ \t]*/, "", t); say(wfmt, t) }
    END { exit e > 0 }' "$1"
}

# arguments ARG...: prints the arguments one a line, those of an @response file in its place.
arguments() {
    for a in "$@"; do
        case "$a" in
            @*) sed '1s/^\xEF\xBB\xBF//' "${a#@}" | xargs -n1 printf '%s\n' ;;
            *) printf '%s\n' "$a" ;;
        esac
    done
}

# made_by TOOL FILE INPUT...: writes FILE, naming the tool and the inputs it was made from.
made_by() {
    tool=$1; out=$2; shift 2
    mkdir -p "$(dirname "$out")" && { echo "$tool stand-in output"; for i in "$@"; do echo "$i"; done; } > "$out"
}
