-- Permissions of table [dmuserpref]: the roles get no grants beyond their membership.
SELECT ''
