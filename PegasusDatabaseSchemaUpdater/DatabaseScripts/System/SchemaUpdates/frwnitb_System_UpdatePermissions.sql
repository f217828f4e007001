-- Permissions of table [frwnitb]: the roles get no grants beyond their membership.
SELECT ''
