-- Permissions of table [frwpaye]: the roles get no grants beyond their membership.
SELECT ''
