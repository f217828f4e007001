-- Permissions of table [wnitb]: the roles get no grants beyond their membership.
SELECT ''
