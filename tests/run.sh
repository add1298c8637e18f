#!/bin/bash
# Builds Recup_Fichers, then runs it under Mono in temporary folders, on a Liste.txt written there.
cd "$(dirname "$0")/.." && dotnet build src -nologo -v q || exit 1
exe=$PWD/src/bin/Debug/net48/Recup_Fichers.exe t=$(mktemp -d) passed=0 failed=0
trap 'rm -rf "$t"' EXIT
printf 'un\n' > "$t/a.txt"; printf 'deux\0\n' > "$t/b.bin"
# start DIR [LINE...]: runs the program in folder DIR, with a Liste.txt of the LINEs when any are given.
start() { mkdir -p "$t/$1" && cd "$t/$1" && shift; (($#)) && printf '%s\n' "$@" > Liste.txt; out=$(MONO_IOMAP=all mono "$exe" 2>/dev/null); rc=$?; }
check() { if (eval "$2"); then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }

start copie "$t/a.txt" "$t/b.bin"
check 'copie' 'cmp -s a.txt "$t/a.txt" && cmp -s b.bin "$t/b.bin" && [[ $out == *"Fichier 1 / 2"*"Fichier 2 / 2"*Terminé ]]'

mkdir "$t/echecs" && echo ancien > "$t/echecs/b.bin"
start echecs "$t/absent.txt" "$t/b.bin" "$t/a.txt"
check 'source absente, cible existante' '[[ $out == *"Copie impossible du fichier $t/absent.txt"*"Copie impossible du fichier $t/b.bin"*Terminé ]] && [[ $(cat b.bin) == ancien ]] && cmp -s a.txt "$t/a.txt"'

start sans_liste
check 'sans Liste.txt' '((rc != 0)) && [[ -z $(ls) ]]'

echo "$passed passed, $failed failed"
((failed == 0))
