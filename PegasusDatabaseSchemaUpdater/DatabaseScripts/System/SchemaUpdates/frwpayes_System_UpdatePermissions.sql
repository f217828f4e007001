-- Permissions of table [frwpayes]: the roles get no grants beyond their membership.
SELECT ''
