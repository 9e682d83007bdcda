#!/usr/bin/env bash
# Prints how many first-commit .cs files the build compiles and how many stay out.
cd "$(dirname "$0")/.."
all=$(git ls-files '[0-9][0-9][0-9]_*/*.cs' | wc -l)
out=$(grep -c '<Compile Remove=' build/Excluded.props)
programs=$(git ls-files '[0-9][0-9][0-9]_*/*.cs' | grep -cE '^(018|077|097|102|103|104|105|110|111|112|113|116|118|125)_')
echo "first-commit .cs files: $all"
echo "in the build:           $((all - out - programs))"
echo "out (build/Excluded.props): $out"
echo "out (programs and web app, no project yet): $programs"
